using UnityEngine;
using UnityEngine.UI;
public class WeinCount_LvL3: MonoBehaviour
{
    
    /// <summary>
    /// Static, so it is shared by all instances and not reset when the scene reloads.
    /// </summary>
    public static int weinAmount = 3;

    private Text weinText;
    // Start is called before the first frame update
    void Start()
    {
        weinText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        weinText.text = weinAmount.ToString();
    }
}
