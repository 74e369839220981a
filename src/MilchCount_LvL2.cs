using UnityEngine;
using UnityEngine.UI;
public class MilchCount_LvL2 : MonoBehaviour
{
    

    /// <summary>
    /// Static, so it is shared by all instances and not reset when the scene reloads.
    /// </summary>
    public static int milchAmount = 2;

    private Text milchText;
    // Start is called before the first frame update
    void Start()
    {
        milchText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        milchText.text = milchAmount.ToString();
    }
}
