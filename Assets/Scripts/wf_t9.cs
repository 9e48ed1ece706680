/*
 * OnTriggerEnter runs as a coroutine, so a Player-tagged collider entering loads the Track9 scene
 * one second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class wf_t9 : MonoBehaviour
{
    private IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            yield return new WaitForSeconds(1f);
            SceneManager.LoadScene("Track9");
        }
    }
}
