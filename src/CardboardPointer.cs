using UnityEngine;

internal class CardboardPointer
{
}

/// <summary>
/// Receives gaze events for a camera-ray pointer; the implementer reacts to where the user looks
/// and to trigger presses.
/// </summary>
public interface ICardboardPointer
{

    // Called when the pointer is facing the targetObject
    void OnGazeEnabled();

    // Called when the pointer exits the targetObject
    void OnGazeDisabled();
    
    // Called the first time the user looks at a new GameObject
    void OnGazeStart(Camera camera, GameObject targetObject,
                     Vector3 intersectionPosition);

    // Called every frame the user is still looking at a valid GameObject
    void OnGazeStay(Camera camera, GameObject targetObject,
                    Vector3 intersectionPosition);

    // Called when the user's look no longer intersects an object previously
    // intersected with a ray projected from the camera.
    // This is also called just before OnGazeDisabled, if the user gazes away
    // when the previous object was not null.
    void OnGazeExit(Camera camera, GameObject targetObject);


    // Called when the trigger is initially pressed.
    void OnGazeTriggerStart(Camera camera);

    // Called when the trigger is released.
    void OnGazeTriggerEnd(Camera camera);
}
