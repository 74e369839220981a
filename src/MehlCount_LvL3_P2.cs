using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices.ComTypes;

public class MehlCount_LvL3_P2 : MonoBehaviour
{
    

    /// <summary>
    /// Static, so it is shared by all instances and not reset when the scene reloads or changes.
    /// </summary>
    public static int mehlAmountP2 = 2;

    private Text mehlTextP2;
    // Start is called before the first frame update
    void Start()
    {
        mehlTextP2 = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        mehlTextP2.text = mehlAmountP2.ToString();
    }
}
