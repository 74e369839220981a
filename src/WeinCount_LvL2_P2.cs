using UnityEngine;
using UnityEngine.UI;
public class WeinCount_LvL2_P2 : MonoBehaviour
{
    

    /// <summary>
    /// Static, so it is shared by all instances and not reset when the scene reloads.
    /// </summary>
    public static int weinAmountP2 = 1;

    private Text weinTextP2;
    // Start is called before the first frame update
    void Start()
    {
        weinTextP2 = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        weinTextP2.text = weinAmountP2.ToString();
    }
}
