using UnityEngine;
using UnityEngine.UI;
public class PapierCount_LvL1 : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by all instances and not reset when the scene reloads.
    /// </summary>
    public static int papierAmount = 1;

    private Text papierText;
    // Start is called before the first frame update
    void Start()
    {
        papierText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        papierText.text = papierAmount.ToString();
    }
}
