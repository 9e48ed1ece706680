using UnityEngine;

/// <summary>
/// Same menu logic as MenuLevelLock, but driven by the progress values 4 and 5 and a lock flag.
/// </summary>
public class LevelUnlocker : MonoBehaviour {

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
public bool isLocked = true; // boolean variable that checks if the level is locked or not

public void Update () { // Calling Update function to check if there is some change during run-time

        // Here 4 is the unlock value, unlike the 1 used by MenuLevelLock.
        if (levelReached1 == 4) { // Level 1 button is unlocked
            level1Collider.active = true;   // true so the collider gets enabled and the button is active for clicking
            isLocked = false; // Level 1 is not locked

            level2Unlocked.enabled = true; // Also Level 2 button is unlocked
            level2Locked.enabled = false;
            level2Collider.active = true;
        } else if (levelReached1 == 0) { // the value of it is 0, which means is locked
            // The level 1 collider is active in both branches, so level 1 can always be clicked.
            level1Collider.active = true; // true so the collider gets enabled and the button is active for clicking
            isLocked = true; // Level 1 is locked

            level2Collider.active = false; // Level 2 button is locked as actually the level is locked
        }    
        
        // Here 5 is the unlock value; any value other than 5 or 0 keeps the last state.
        if (levelReached2 == 5) { // Level 3 button is unlocked
            level3Unlocked.enabled = true;
            level3Locked.enabled = false;
            level3Collider.active = true;
        } else if (levelReached2 == 0) // Level is locked
        {
            level3Unlocked.enabled = false; 
            level3Locked.enabled = true;
            level3Collider.active = false;  
        }
         

if (Input.GetMouseButtonDown(0)) {// Detects when user presses down the mouse button 

        var ray  = Camera.main.ScreenPointToRay(Input.mousePosition); // Ray from the camera through the mouse position
        RaycastHit hit; // For recording collision with a physics collider
            
    // Only colliders within 20 units can be clicked, and they are matched by object name.
    if (Physics.Raycast(ray, out hit, 20)){ 
        if (hit.collider.name == "Level1Collider") Application.LoadLevel("level1"); // Loading level 1 by clicking mission button showing level 1
        if (hit.collider.name == "Level2Collider") Application.LoadLevel("level2"); // Loading level 2 by clicking the level button showing level 2
        if (hit.collider.name == "Level3Collider") Application.LoadLevel("level3"); // Loading level 3 by clicking the level button showing level 3
 
        }    
  }
}

/// <summary>
/// Unity never calls Main by itself, so the saved values only arrive here if other code calls it.
/// </summary>
public void Main () {
// Set the int variables to the saved levels
levelReached1 = PlayerPrefs.GetInt("SavedLevel1");
levelReached2 = PlayerPrefs.GetInt("SavedLevel2");
levelReached3 = PlayerPrefs.GetInt("SavedLevel3");
}
}
