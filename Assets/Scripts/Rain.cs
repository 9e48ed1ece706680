/*
 * Plays camDrops only while a Player-tagged collider is inside this trigger, stopping it at start
 * and whenever that collider exits.
 */
using UnityEngine;

public class Rain : MonoBehaviour {

public ParticleSystem camDrops;

public void Start()
{
	camDrops.Stop();
}
 
public void OnTriggerEnter(Collider Col)
{
	if (Col.tag == "Player")
	{
	
		camDrops.Play();
 	        Debug.Log("ON");
	
	}
}
  
public void OnTriggerExit(Collider Col)
{
 	if (Col.tag == "Player")
	{
		camDrops.Stop();
 	        Debug.Log("OFF");
	}
}

public void Main () {
	
	}
}
