using UnityEngine;
using TMPro;

public class UI_Items : MonoBehaviour
{
    public TextMeshProUGUI Items_text;
    public string text;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Copies text every frame, so an UpdateText call shows on the next Update.
        Items_text.text = text;
    }
    public void UpdateText(string t)
    {
        text = t;
    }
}
