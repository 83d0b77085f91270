using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{

    void Start()
    {
        StartApp.StartAppWrapper.loadAd();
    }


    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {// If the back button was pressed. The name of the game object that responsible of the ad currently on screen.
            // The wrapper is given this object's name. The app quits only when the call returns
            // false.
            if (!StartApp.StartAppWrapper.onBackPressed(gameObject.name))
            {
                exit();
            }
        }
    }

    void exit()
    {
        Application.Quit();// Quit the application.
    }
}
