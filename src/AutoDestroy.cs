using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
    public float scnd;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(wait());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Removes this object scnd seconds after Start; a scnd of zero or less removes it on the next
    /// frame.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(scnd);
        Destroy(this.gameObject);
    }
}
