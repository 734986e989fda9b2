/*
 * Slides its object down one unit in steps when it starts, then destroys it half a second later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class DownPl : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(wait());
    }


    private void Update()
    {
    }

    IEnumerator wait()
    {
        for (int x = 0; x < 25; x++)
        {
            // 25 steps of 0.04 give one unit, and each wait lasts at least a frame.
            gameObject.transform.position = new Vector2(transform.position.x, transform.position.y - 0.04f);
            yield return new WaitForSeconds(0.01f);
        }

        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }
}
