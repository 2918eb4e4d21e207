using UnityEngine;

public class TrophyScene : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject PlayerAnim;

    Animator anim;
    void Start()
    {
        // The "TournamentWin" state must exist in this Animator, or nothing plays.
        anim = PlayerAnim.GetComponent<Animator>();
        anim.Play("TournamentWin");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
