/*
 * Moves a grabbing boss shadow according to its Animator state on layer 0. It chases the player,
 * and past the halfway point of New State 0 or New State 1 it steers toward x = 0 and carries the
 * player 2 units below itself. It releases the player and destroys itself once playercontrol
 * reports the boss fight over.
 */
using UnityEngine;

public class guiyingboss : MonoBehaviour
{
    private Animator anim;
    // Use this for initialization
    void Start()
    {
        anim = this.gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        AnimatorStateInfo animstate = anim.GetCurrentAnimatorStateInfo(0);
        if (animstate.normalizedTime > 0.5f && animstate.IsName("New State 0"))
        {
            playercontrol._instance.isboss = true;
            // A lerp factor of 2 * deltaTime closes about 3% of the gap per frame at 60 fps; for
            // example, a 10 unit gap becomes about 9.67.
            transform.position = new Vector3(Mathf.Lerp(transform.position.x, 0, 2 * Time.deltaTime), transform.position.y,
                Mathf.Lerp(transform.position.z, playercontrol._instance.transform.position.z + 10, 2 * Time.deltaTime));
            playercontrol._instance.transform.position = new Vector3(transform.position.x, transform.position.y - 2, transform.position.z);
        }
        // The else below belongs to this check, so it also runs right after the New State 0 block
        // in the same frame.
        if (animstate.normalizedTime > 0.5f && animstate.IsName("New State 1"))
        {
            transform.position = new Vector3(Mathf.Lerp(transform.position.x, 0, 2 * Time.deltaTime), transform.position.y,
                Mathf.Lerp(transform.position.z, playercontrol._instance.transform.position.z, 2 * Time.deltaTime));
            playercontrol._instance.transform.position = new Vector3(transform.position.x, transform.position.y - 2, transform.position.z);
            if (playercontrol._instance.isboss == false)
            {
                transform.GetComponent<Animator>().SetTrigger("ying_fangkai");
                Destroy(transform.gameObject, 1f);
            }
        }
        else
            transform.position = new Vector3(Mathf.Lerp(transform.position.x, playercontrol._instance.transform.position.x, 2 * Time.deltaTime), transform.position.y,
                Mathf.Lerp(transform.position.z, playercontrol._instance.transform.position.z, 2 * Time.deltaTime));

        // Within 1 unit on x, the grab trigger is set again every frame.
        if (Mathf.Abs(transform.position.x - playercontrol._instance.transform.position.x) <= 1)
        {
            transform.GetComponent<Animator>().SetTrigger("ying_zhua");
        }

    }
}
