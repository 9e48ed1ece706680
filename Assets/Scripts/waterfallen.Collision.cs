/*
 * Loads the Track1 scene when this object collides with one named "cube (2)".
 */
using UnityEngine;

public partial class waterfallen : MonoBehaviour {

public void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.name == "cube (2)") Application.LoadLevel("Track1");
}

public void Main () {

}
}
