// The start: plays the game from typed commands, one a line (see README).
using System;
using System.Linq;
using UnityEngine;

// The menu scene exists before the first command is read. The mouse stays at this position until a
// mouse command moves it.
Scenes.Load(0);
Input.mousePosition = new Vector3(960, 540, 0);
string line;
// Reading stops at end of input, or as soon as Application.Quit has set quitRequested.
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    // Runs of spaces give no empty words. A blank line therefore yields an empty array,
    // FirstOrDefault gives null, and the null case skips it.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.FirstOrDefault())
        {
            case "play":
                Click<Menu_Script>("Menu", menu => menu.PlayGame());
                break;
            case "exit":
                Click<Menu_Script>("Menu", menu => menu.ExitGame());
                break;
            case "hold":
                // Key names match case-insensitively. An unknown name makes Enum.Parse throw
                // ArgumentException, but the keys before it on the line stay held. Holding a key
                // twice leaves one entry in the set.
                words.Skip(1).ToList().ForEach(key => Input.held.Add(Enum.Parse<KeyCode>(key, true)));
                break;
            case "release":
                words.Skip(1).ToList().ForEach(key => Input.held.Remove(Enum.Parse<KeyCode>(key, true)));
                break;
            case "mouse":
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                break;
            case "wait":
                // Plays Math.Round(seconds / 0.02) frames, so wait 1.5 plays 75 frames.
                Scenes.Play(float.Parse(words[1]));
                break;
            case "pick":
                Click<UI_Chest>("Open_Chest", chest =>
                {
                    // A pick is refused while the Buttons object is inactive.
                    if (!chest.buttoms.activeSelf)
                    {
                        throw new InvalidOperationException("no chest is open");
                    }
                    // pick 1 calls index 0. pick 0 or 4 throws IndexOutOfRangeException and a
                    // non-number throws FormatException; both are reported below.
                    new Action[] { chest.ItemOneClick, chest.ItemTwoClick, chest.ItemThreeClick }[int.Parse(words[1]) - 1]();
                });
                break;
            case "show":
                Show();
                break;
            case null:
                break;
            default:
                throw new FormatException("commands: play, exit, hold KEYS, release KEYS, mouse X Y, wait SECONDS, pick 1|2|3, show");
        }
    }
    catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is InvalidOperationException)
    {
        // Only these four exception kinds are printed and the loop goes on; any other exception
        // ends the program.
        Console.WriteLine(e.Message);
    }
}

// A button press, then the frames in which it takes effect and the screen shows it.
static void Click<T>(string name, Action<T> press)
{
    GameObject go = GameObject.Find(name);
    if (go == null)
    {
        throw new InvalidOperationException($"no {name} on screen");
    }
    press(go.GetComponent<T>());
    // Two fixed steps follow. If the press asked for a scene load, the first frame swaps the scene
    // at its end and the second gives the new objects their Start.
    Scenes.Play(2 * Engine.FixedStep);
}

static void Show()
{
    if (GameObject.Find("Menu") != null)
    {
        Console.WriteLine("Menu: [Play] [Exit]");
        return;
    }
    UI_Text hud = GameObject.Find("HUD").GetComponent<UI_Text>();
    UI_Chest chest = GameObject.Find("Open_Chest").GetComponent<UI_Chest>();
    Console.WriteLine($"{hud.Time.text}  {hud.Wave.text}");
    Console.WriteLine($"Health: {GameObject.Find("HealthBar").GetComponent<Health_Script>().slider.value}");
    // The list text breaks lines with <br>; each becomes two spaces, so the list fits on one
    // console line.
    Console.WriteLine($"Items: {GameObject.Find("ItemList").GetComponent<UI_Items>().Items_text.text.Replace("<br>", "  ").TrimEnd()}");
    string jetpack = GameObject.Find("Jetpack").GetComponent<UI_Jetpack>().Status.text;
    if (jetpack != "")
    {
        Console.WriteLine(jetpack);
    }
    if (chest.buttoms.activeSelf)
    {
        Console.WriteLine($"Chest: 1) {chest.ItemOne.text}  2) {chest.ItemTwo.text}  3) {chest.ItemThree.text}");
    }
    Console.WriteLine($"Player at {(Vector2)GameObject.Find("Player").transform.position}");
    foreach (GameObject box in Engine.objects.Where(o => o.name == "Chest(Clone)"))
    {
        Console.WriteLine($"Chest at {(Vector2)box.transform.position}");
    }
    // Clones are grouped by their name without the suffix, so three Slime(Clone) objects print as
    // Slime 3. Prefabs are not in Engine.objects and never count.
    Console.WriteLine("In the field: " + string.Join(", ", Engine.objects.Where(o => o.name.EndsWith("(Clone)")).GroupBy(o => o.name.Replace("(Clone)", "")).Select(g => $"{g.Key} {g.Count()}")));
}
