using UnityEngine;

/// <summary>
/// Shows each level button as locked or unlocked from the saved progress values and loads the
/// clicked level.
/// </summary>
public class MenuLevelLock : MonoBehaviour {

public GUITexture level1Unlocked;
public GUITexture level1Locked;
public GUITexture level2Unlocked;
public GUITexture level2Locked;
public GUITexture level3Unlocked;
public GUITexture level3Locked;

public GameObject level1Collider;
public GameObject level2Collider;
public GameObject level3Collider;

public int levelReached1; // int to check if the level is locked/upgraded
public int levelReached2;
public int levelReached3;

public void Update () { // Calling Update function to check if there is some change during run-time

        // Checked every frame, so a change to the progress value updates the buttons at run time.
        if (levelReached1 == 1) { // Level 1 button is unlocked 
            level1Unlocked.enabled = true;
            level1Locked.enabled = false;
            // Deactivating the collider object is what stops a locked button from being hit by the
            // click ray.
            level1Collider.active = true;

            level2Unlocked.enabled = true; // Also Level 2 button is unlocked
            level2Locked.enabled = false;
            level2Collider.active = true;
        } else if (levelReached1 == 0) { 
            level1Unlocked.enabled = true;
            level1Locked.enabled = false;
            level1Collider.active = true;

            level2Unlocked.enabled = false; // Level 2 button is locked
            level2Locked.enabled = true;
            level2Collider.active = false;
        }    
        
        if (levelReached2 == 2) { // Level 3 button is unlocked
            level3Unlocked.enabled = true;
            level3Locked.enabled = false;
            level3Collider.active = true;
        } else if (levelReached2 == 0)
        {
            level3Unlocked.enabled = false; // Locked
            level3Locked.enabled = true;
            level3Collider.active = false;
        }
         
 if (Input.GetMouseButtonDown(0)) {// Detects when user presses down the mouse button 
        var ray  = Camera.main.ScreenPointToRay(Input.mousePosition); // Ray from the camera through the mouse position
        RaycastHit hit; // For recording collision with a physics collider
            
    // Only colliders within 20 units of the camera can be clicked.
    if (Physics.Raycast(ray, out hit, 20)){ 
        // Matches on the collider object's name, so renaming it in the scene breaks the click.
        if (hit.collider.name == "Level1Collider") Application.LoadLevel("level1"); // Loading level 1 by clicking mission button showing level 1
        if (hit.collider.name == "Level2Collider") Application.LoadLevel("level2"); // Loading level 2 by clicking the level button showing level 2
        if (hit.collider.name == "Level3Collider") Application.LoadLevel("level3"); // Loading level 3 by clicking the level button showing level 3
 
        }    
  }
}


/// <summary>
/// Unity never calls Main by itself, so the saved values only arrive here if other code calls it;
/// otherwise the Inspector values are used.
/// </summary>
public void Main () {
// Set the int variables to the saved levels
levelReached1 = PlayerPrefs.GetInt("SavedLevel1");
// GetInt returns 0 for a missing key, so a fresh save shows level 2 and level 3 as locked.
levelReached2 = PlayerPrefs.GetInt("SavedLevel2");
levelReached3 = PlayerPrefs.GetInt("SavedLevel3");
}
}
