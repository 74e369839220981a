using UnityEngine;
using UnityEngine.UI;

public class MehlCount_LvL1 : MonoBehaviour
{

    /// <summary>
    /// Static, so it is shared by all instances and not reset when the scene reloads.
    /// </summary>
    public static int mehlAmount = 2;
    private Text mehlText;
    // Start is called before the first frame update
    void Start()
    {
        mehlText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        mehlText.text = mehlAmount.ToString();
    }
}
