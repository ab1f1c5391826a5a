/*
 * Hops the player along the generated platforms. A left click moves to the front landing point of
 * creatfloor2.floorposition when it is tagged left, a right click when it is tagged right, and the
 * point is then removed. PlayerAnimation pulses Animator bools: one call sets a bool, and a second
 * clears it after 0.1 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class playercontrol2 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Reading floorposition[0] needs at least one queued landing point; a click whose side
        // does not match the tag does nothing.
        if (Input.GetMouseButtonDown(0) && creatfloor2.floorposition[0].CompareTag("left"))
        {
            transform.DOMove(creatfloor2.floorposition[0].transform.position, 0.2f);
            // Removing the point as soon as the 0.2 second tween starts lets the next click target
            // the following point, even mid-jump.
            creatfloor2.floorposition.RemoveAt(0);
            // Both coroutines start together: the first sets one jump bool at once, and the second
            // clears all three after 0.1 seconds.
            StartCoroutine(PlayerAnimation(transform.gameObject, "playerjump", true));
            StartCoroutine(PlayerAnimation(transform.gameObject, "playerjump", false));
        }
        else if (Input.GetMouseButtonDown(1) && creatfloor2.floorposition[0].CompareTag("right"))
        {
            transform.DOMove(creatfloor2.floorposition[0].transform.position, 0.2f);
            creatfloor2.floorposition.RemoveAt(0);
            StartCoroutine(PlayerAnimation(transform.gameObject, "playerjump", true));
            StartCoroutine(PlayerAnimation(transform.gameObject, "playerjump", false));
        }
    }

    public IEnumerator PlayerAnimation(GameObject gb, string name, bool istrue)
    {
        if (name == "playerjump")
        {
            if (istrue)
            {
                // Random.Range(0, 3) yields 0, 1 or 2, so each jump bool is picked one time in
                // three.
                int ran = Random.Range(0, 3);
                if (ran == 0)
                    gb.transform.GetComponent<Animator>().SetBool("jump", true);
                if (ran == 1)
                    gb.transform.GetComponent<Animator>().SetBool("jump1", true);
                if (ran == 2)
                    gb.transform.GetComponent<Animator>().SetBool("jump2", true);
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
                gb.transform.GetComponent<Animator>().SetBool("jump", false);
                gb.transform.GetComponent<Animator>().SetBool("jump1", false);
                gb.transform.GetComponent<Animator>().SetBool("jump2", false);
            }
        }
        else if (name == "playerbeaten")
        {
            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool("beaten", true);
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
                gb.transform.GetComponent<Animator>().SetBool("beaten", false);
            }
        }
        else if (name == "bossbeaten")
        {
            // A random beaten bool is chosen on both calls, but only the setting call uses it; the
            // clearing call resets all three.
            int ran = Random.Range(0, 3);
            string bstr = "beaten01";
            if (ran == 0)
                bstr = "beaten01";
            if (ran == 1)
                bstr = "beaten02";
            if (ran == 2)
                bstr = "beaten03";
            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool(bstr, true);
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
                // gb may be destroyed during the wait, and a destroyed Unity object compares equal
                // to null.
                if (gb != null)
                {
                    gb.transform.GetComponent<Animator>().SetBool("beaten01", false);
                    gb.transform.GetComponent<Animator>().SetBool("beaten02", false);
                    gb.transform.GetComponent<Animator>().SetBool("beaten03", false);
                }
            }
        }
    }
}
