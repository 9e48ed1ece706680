/*
 * Unity runs this IEnumerator OnTriggerEnter as a coroutine, so a Player-tagged collider entering
 * loads Track1 one second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class waterfallen : MonoBehaviour
{
    private IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            yield return new WaitForSeconds(1f);
            SceneManager.LoadScene("Track1");
        }
    }
}
