using UnityEngine;

public class Des_Animation : MonoBehaviour
{
    public P1StatusEffectManager infiziertP1;
    public P2StatusEffectManager infiziertP2;

    public Animator DesAnim;
    // Start is called before the first frame update
    void Start()
    {
        DesAnim = GetComponent<Animator>();
        DesAnim.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The animator runs while either player is draining health and is switched off in any
        // frame where neither is.
        if (infiziertP1.canTakeDamage || infiziertP2.canTakeDamageP2 )
        {
            DesAnim.enabled = true;
            return;
        }
        if(!infiziertP1.canTakeDamage || !infiziertP2.canTakeDamageP2)
        {
            DesAnim.enabled = false;
        }
    }
}
