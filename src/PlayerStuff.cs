using UnityEngine;

/// <summary>
/// Holds references to a character's parts so the jump scripts can find them on the shop character.
/// </summary>
public class PlayerStuff : MonoBehaviour
{
    public Animator playerAnimator;
    public GameObject winTrophy;
    public GameObject jumpParticle;
    public GameObject SmashBallTrigger;
    public Transform hatsParent;
    public Transform glassesParent;

    // Start is called before the first frame update
    void Start()
    {
        
    }

   
}
