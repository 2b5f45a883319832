using UnityEngine;

public class ExitButton : MonoBehaviour 
{
    #region MonoBehaviour CALLBACKS
    /// <summary>
    /// Subscribe to events
    /// </summary>
    void OnEnable()
    {
        EasyButton.On_ButtonUp += On_ButtonUp;
    }

    /// <summary>
    /// Unsubscribe to events
    /// </summary>
    void OnDisable()
    {
        EasyButton.On_ButtonUp -= On_ButtonUp;
    }

    /// <summary>
    /// Unsubscribe to events
    /// </summary>
    void OnDestroy()
    {
        // Removing a handler that is not subscribed does nothing, so unsubscribing here as well is
        // harmless.
        EasyButton.On_ButtonUp -= On_ButtonUp;
    }
    #endregion

    #region EasyButton events
    /// <summary>
    /// On_ButtonUp event ( EasyButton script)
    /// </summary>

	
    void On_ButtonUp(string buttonName)
    {
		// Any EasyButton release loads StartMenu, since buttonName is not checked.
		Application.LoadLevel("StartMenu");
    }
    #endregion
}
