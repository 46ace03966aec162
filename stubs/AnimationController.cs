// Stand-in for the character's animation script: it animates nothing here.
using UnityEngine;

public class AnimationController : MonoBehaviour
{
    public float maxForwardSpeed;
}
