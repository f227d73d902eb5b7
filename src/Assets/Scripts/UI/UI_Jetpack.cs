using UnityEngine;
using TMPro;

public class UI_Jetpack : MonoBehaviour
{
    public TextMeshProUGUI Status;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void updateText(string text)
    {
        // Adds the label here, so callers pass only the value.
        Status.text = "Jetpack : " + text;
    }
}
