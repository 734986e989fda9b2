/*
 * Drives the player character. FixedUpdate caps vertical speed, treats falling below the level as
 * death, feeds the Animator, and turns keyboard keys or on-screen button flags into running and
 * jumping, including letting go of a rope. Damage ends in LifeDec, which shrinks the health bar
 * and calls game over at zero lives. A fall, Fire and Fire4 all start exec, which fades to black,
 * moves the player to the stored checkpoint, resets rope and physics state, and fades back in. The
 * returns flag stays true during that respawn, so a second fall or Fire cannot start another one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Control : MonoBehaviour
{
    /// <summary>
    /// Both values are multiplied by Vector2.left, so right = -1 turns (-1,0) into a rightward
    /// force.
    /// </summary>
    int right = -1;
    int left = 1;
    public float speed = 50;
    public float jump = 250;
    public Vector2 CheckPoint = new Vector2(-2.91f, -1.04f);
    public bool isRunEnemy;
    public GameObject grupAir;
    /// <summary>
    /// Set to 10 in Awake. Each LifeDec removes 0.1 of the bar, so ten lives empty it.
    /// </summary>
    int life;
    public Image healthBar;
    public Sprite healthspr;
    public bool rope;
    public bool isJump;
    public bool Down;
    private Color tempCol;
    public bool hurts;
    public GameObject black;
    private bool returns;
    public CameraClamp cams;
    public bool key;
    public bool isRight;
    public bool isLeft;
    public bool isjump2;
    bool spesial;

    private void Awake()
    {
        life = 10;
    }

    void Start()
    {

    }
    private void FixedUpdate()
    {
        // Clamps vertical speed to the range -6 to 6 and keeps x. For example, a velocity.y of 8
        // becomes 6.
        if (gameObject.GetComponent<Rigidbody2D>().velocity.y > 6)
        {
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(gameObject.GetComponent<Rigidbody2D>().velocity.x, 6);
        }
        else if (gameObject.GetComponent<Rigidbody2D>().velocity.y < -6)
        {
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(gameObject.GetComponent<Rigidbody2D>().velocity.x, -6);
        }
        // StartCoroutine runs exec up to its first yield at once, and that sets returns to true.
        // So this branch fires once per fall rather than on every step of the fade.
        if (gameObject.transform.position.y < -4 && returns==false)
        {
            GameObject.Find("Sound").GetComponent<Sound>().Pause();
            GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(5);
            LifeDec();
            StartCoroutine(exec());
            // For a checkpoint flagged spesial, the current GrupAir object is replaced with a
            // fresh grupAir instance. It gets the same name so the next Find still locates it.
            if(spesial==true)
            {
                Destroy(GameObject.Find("GrupAir"));
                GameObject grup = Instantiate(grupAir, new Vector3(0, 0, -10), Quaternion.identity);
                grup.name = "GrupAir";
            }    
        }
        gameObject.GetComponent<Animator>().SetBool("Rope", rope);
        if (rope == false)
        {
            gameObject.GetComponent<Animator>().SetFloat("Vel", Mathf.Abs(gameObject.GetComponent<Rigidbody2D>().velocity.x));
            gameObject.GetComponent<Animator>().SetBool("isJump", isJump);
            // Down turns on when falling faster than 0.2. It turns off only when vertical speed is
            // between -0.2 and 0, and stays unchanged while rising.
            if (gameObject.GetComponent<Rigidbody2D>().velocity.y < -0.2f)
            {
                gameObject.GetComponent<Animator>().SetBool("Down", true);
                Down = true;
            }
            else if (gameObject.GetComponent<Rigidbody2D>().velocity.y <= 0)
            {
                if (gameObject.GetComponent<Rigidbody2D>().velocity.y >= -0.2f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Down", false);
                    Down = false;
                }
            }
        }

        // Force is scaled by Time.deltaTime, which inside FixedUpdate reads the fixed step. Once x
        // speed passes 1 it is set straight to 2.5. While on a rope, only the facing flips.
        if (Input.GetKey(KeyCode.D) || isRight==true)
        {
            if (rope == false)
            {
                gameObject.transform.localScale = new Vector2(1, 1);
                gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.left * (right) * speed * Time.deltaTime);
                if (gameObject.GetComponent<Rigidbody2D>().velocity.x > 1)
                {
                    gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(2.5f, gameObject.GetComponent<Rigidbody2D>().velocity.y);
                }
            }
            else
            {
                gameObject.transform.localScale = new Vector2(1, 1);
            }
        }
        if (Input.GetKey(KeyCode.A) || isLeft == true)
        {
            if (rope == false)
            {
                gameObject.transform.localScale = new Vector2(-1, 1);
                gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.left * (left) * speed * Time.deltaTime);
                if (gameObject.GetComponent<Rigidbody2D>().velocity.x < -1)
                {
                    gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-2.5f, gameObject.GetComponent<Rigidbody2D>().velocity.y);
                }
            }
            else
            {
                gameObject.transform.localScale = new Vector2(-1, 1);
            }
        }
        // Vertical speed is zeroed before the impulse, so every jump reaches the same height
        // whatever the fall speed. This file never clears isJump, so a second ground jump waits
        // until it is reset from outside. isjump2 is cleared, so one button press gives one jump.
        if (Input.GetKey(KeyCode.Space) || isjump2==true)
        {
            // Leaving a rope disables the DistanceJoint2D and drops its connected body before
            // jumping.
            if (rope == true)
            {
                rope = false;
                gameObject.GetComponent<DistanceJoint2D>().enabled = false;
                gameObject.GetComponent<DistanceJoint2D>().connectedBody = null;
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(gameObject.GetComponent<Rigidbody2D>().velocity.x, 0);
                gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * jump);
                isJump = true;
                isjump2 = false;
                GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(0);
            }
            else if (isJump == false)
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(gameObject.GetComponent<Rigidbody2D>().velocity.x, 0);
                gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * jump);
                isJump = true;
                isjump2 = false;
                GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(0);
            }
        }
    }
    public void Hurt2()
    {
        StartCoroutine(Hurt());
    }
    /// <summary>
    /// Three red flashes 0.1 s apart, then one life is lost about 0.5 s after the start. This path
    /// does not check returns.
    /// </summary>
    IEnumerator Hurt()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 88, 88, 255);
        yield return new WaitForSeconds(.1f);
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        yield return new WaitForSeconds(.1f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 88, 88, 255);
        yield return new WaitForSeconds(.1f);
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        yield return new WaitForSeconds(.1f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 88, 88, 255);
        yield return new WaitForSeconds(.1f);
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        LifeDec();
    }
    /// <summary>
    /// Press and release pairs for on-screen buttons. The press sets a flag that FixedUpdate reads
    /// like a held key, and the release clears it.
    /// </summary>
    public void rights()
    {
        isRight = true;
    }
    public void Lefts()
    {
        isLeft = true;
    }
    public void rights2()
    {
        isRight = false;
    }
    public void Lefts2()
    {
        isLeft = false;
    }
    public void jumps()
    {
        isjump2 = true;
    }
    public void jumps2()
    {
        isjump2 = false;
    }

    IEnumerator exec()
    {
        returns = true;
        black.SetActive(true);
        // Fifty steps of 0.02 alpha add 1.0 in total. Each wait lasts at least one frame, so each
        // fade takes about 50 frames.
        for (int x = 0; x < 50; x++)
        {
            black.GetComponent<Image>().color += new Color(0, 0, 0, 0.02f);
            yield return new WaitForSeconds(0.001f);
        }
        gameObject.transform.position = CheckPoint;
        rope = false;
        gameObject.GetComponent<DistanceJoint2D>().enabled = false;
        gameObject.GetComponent<DistanceJoint2D>().connectedBody = null;
        gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Player";
        gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        // Resets the camera's left bound to 2.91 right of the checkpoint, so the camera can scroll
        // back to it.
        cams.x = gameObject.transform.position.x + 2.91f;
        for (int x = 0; x < 50; x++)
        {
            black.GetComponent<Image>().color -= new Color(0, 0, 0, 0.02f);
            yield return new WaitForSeconds(0.001f);
        }
        black.SetActive(false);
        // Cleared only after the fade-in, so deaths during the whole respawn are ignored.
        returns = false;
        GameObject.Find("Sound").GetComponent<Sound>().Unpause();
    }
    public void setCheck(Vector2 point, bool spes)
    {
        CheckPoint = point;
        spesial = spes;
    }
    /// <summary>
    /// Hurt and exec run together, so the life is lost during the fade-out.
    /// </summary>
    public void Fire()
    {
        if (returns == false)
        {
            GameObject.Find("Sound").GetComponent<Sound>().Pause();
            GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(5);
            StartCoroutine(Hurt());
            StartCoroutine(exec());
        }
    }
    /// <summary>
    /// Like Fire, but it first stops the body, makes it static and moves it to the Default sorting
    /// layer. exec later restores a dynamic body and the Player layer.
    /// </summary>
    public void Fire4()
    {
        if (returns == false)
        {
            GameObject.Find("Sound").GetComponent<Sound>().Pause();
            GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(5);
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Default";
            gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
            StartCoroutine(Hurt());
            StartCoroutine(exec());
        }
    }
    public void GetKey()
    {
        key = true;
        
    }

    /// <summary>
    /// Each call costs one life and 0.1 of the bar. The sprite swaps to healthspr once fill is 0.4
    /// or lower. GameOver is called on every call made while life is at zero or below.
    /// </summary>
    public void LifeDec()
    {
        life--;
        healthBar.fillAmount -= 0.1f;
        if(healthBar.fillAmount<=0.4f)
        {
            healthBar.sprite = healthspr;
        }
        if (life <= 0)
        {
            GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(9);
            GameObject.Find("GameManager").GetComponent<Manager>().GameOver();
        }
    }
}
