using UnityEngine;

public partial class waterfallen : MonoBehaviour {

public void OnCollisionEnter(Collision waterfallen) {
		// Only exact name matches restart, including the space and the brackets.
		if (waterfallen.gameObject.name == "cube (2)") Application.LoadLevel("Track1");
}

public void Main () {

}
}
