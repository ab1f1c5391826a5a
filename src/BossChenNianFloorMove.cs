/*
 * Moves a boss-fight floor piece toward +z each frame with a small random sideways drift. A piece
 * that passes z 5 while still moving removes the first entry of floorcreat's three lists, costs
 * the player life and destroys itself. MoveTo stops the drift instead, tweens the piece to 15
 * units before a given z, then plays its particles, hides the mesh and destroys it after one
 * second.
 */
using DG.Tweening;
using UnityEngine;
public class BossChenNianFloorMove : MonoBehaviour
{
    public bool isMove;
    public float speed = 30;
    Tween mTw;
    public bool isLeft;
    ParticleSystem mParticle;
    void Start()
    {
        mParticle = transform.GetComponentInChildren<ParticleSystem>();
        // Random.Range with integers excludes 2, so left and right are equally likely.
        if (Random.Range(0,2) == 0)
        {
            isLeft = true;
        }
        else
        {
            isLeft = false;
        }

        MoveStateChange(true);
        // The boss speed bonus is added on top of the inspector speed.
        speed += GameManger._instance.chenNianBossAddSpeed;
    }

    void Update()
    {
        if (isMove)
        {
            Move();
        }

        if (transform.position.z>  5&&isMove)
        {
            // Assumes this piece is the oldest one, since index 0 is removed from all three lists.
            floorcreat.floorlist.RemoveAt(0);
            floorcreat.movelist.RemoveAt(0);
            floorcreat.enmylist.RemoveAt(0);
            // Penalty is 4 times jiaXueNum; with jiaXueNum 5 the life drops by 20.
            GameManger.num_lifetime -= 4 * GameSetting.jiaXueNum;
            Destroy(this.gameObject);
           
        }
    }
    public void Move()
    {
        if (isLeft)
        {
            // Local-space move with 0.03 sideways per unit forward; at speed 30 that is 0.9
            // units/s sideways and 30 units/s forward.
            transform.Translate(new Vector3(0.03f, 0, 1) * Time.deltaTime * speed);
        }
        else
        {
            transform.Translate(new Vector3(-0.03f, 0, 1) * Time.deltaTime * speed);

        }
    }
    public void MoveStateChange(bool mState)
    {
        isMove = mState;
    }

    public void MoveTo(Vector3 mPos)
    {
         mTw = transform.DOMoveZ(mPos.z - 15, 0.2f);
        mTw.OnComplete(Die);
        // Clearing isMove also stops the z check in Update, so a piece handled by MoveTo leaves
        // the lists untouched.
        isMove = false;
      
    }

    void Die()
    {
        PlayEffect();
        transform.GetComponent<MeshRenderer>().enabled = false;
        Destroy(this.gameObject,1f);
    }

    public void BossDie()
    {
       transform.DOMoveY(-50f, 0.5f);
    }

    public void PlayEffect()
    {
        mParticle.Play();
    }
}
