/*
 * Flies the object using the mouse and keyboard. Each frame, while the right mouse button is held,
 * it turns by the mouse movement since the last frame. It then clears the Z roll and moves along
 * its forward axis by the Vertical axis times Speed/10.
 */
using UnityEngine;

public class MouseMovements : MonoBehaviour {

    protected Vector2 vLastMousePos;


    public float Speed = 2f;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        UpdateMouseButtonRotate();
        FreezeZRotation();

        float moveVal = Input.GetAxis("Vertical");
        // With Speed 2 and full input of 1, the object moves 0.2 units per frame.
        transform.position += transform.forward * moveVal * Speed / 10f;

    }



    protected void UpdateMouseButtonRotate()
    {
        Vector2 vRotate = Vector2.zero;
        Vector2 vMousePos;
        vMousePos.x = Input.mousePosition.x;
        vMousePos.y = Input.mousePosition.y;



        if (Input.GetMouseButton(1))
        {
            // The delta is last minus current, so dragging right by 10 px gives x = -10 and a yaw
            // of +10 degrees.
            vRotate = vLastMousePos - vMousePos;
        }
        else
        {
            vRotate = Vector2.zero;
        }

        // The position is stored every frame, even with the button up, so the first held frame
        // does not jump.
        vLastMousePos = vMousePos;
        transform.Rotate(vRotate.y, -vRotate.x, 0f);
    }

    protected void UpdateMouseZoneRotate()
    {

        print(Camera.main.ScreenToViewportPoint(Input.mousePosition));
        Vector3 vPoint = Camera.main.ScreenToViewportPoint(Input.mousePosition);

        if (vPoint.x < 0.2)
        {
            transform.Rotate(0f, -1f * Speed, 0f);
        }
        if (vPoint.x > 0.8)
        {
            transform.Rotate(0f, 1f * Speed, 0f);
        }
        if (vPoint.y < 0.2)
        {
            transform.Rotate(1f * Speed, 0f, 0f);
        }
        if (vPoint.y > 0.8)
        {
            transform.Rotate(-1f * Speed, 0f, 0f);
        }


    }


    protected void FreezeZRotation()
    {
        // The Euler round trip zeroes roll while keeping pitch and yaw.
        Vector3 vRotation = transform.rotation.eulerAngles;
        vRotation.z = 0f;
        transform.rotation = Quaternion.Euler(vRotation);
    }
}
