using UnityEngine;

/// <summary>
/// Needs an Animation component on this object; pulsRing becomes its default clip before playing.
/// </summary>
public class AnimationDes : MonoBehaviour
{
    public AnimationClip pulsRing;

    Animation anim;
    // Start is called before the first frame update
    void Start()
    {
        
        anim = GetComponent<Animation>();
        anim.clip = pulsRing;
        anim.Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
