using UnityEngine;
using UnityEngine.UI;
public class BierCount_LvL2 : MonoBehaviour
{
    

    /// <summary>
    /// Static, so it is shared by all instances and not reset when the scene reloads.
    /// </summary>
    public static int bierAmount = 1;
    private Text bierText;
    // Start is called before the first frame update
    void Start()
    {
        bierText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        bierText.text = bierAmount.ToString();
    }
}
