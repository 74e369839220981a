using UnityEngine;
using UnityEngine.UI;
public class MilchCount_LvL3_P2 : MonoBehaviour
{
    

    /// <summary>
    /// Static, so it is shared by all instances and not reset when the scene reloads.
    /// </summary>
    public static int milchAmountP2 = 1;
    private Text milchTextP2;
    // Start is called before the first frame update
    void Start()
    {
        milchTextP2 = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        milchTextP2.text = milchAmountP2.ToString();
    }
}
