/*
 * Gate spins about its own up axis; Guide copies the rotation of the camera stored by SetCamera.
 */
using UnityEngine;

public class Gate : MonoBehaviour {

    private float rotk=0;

    public void SetRotate(float ik) {
        // For example, ik 0.1 gives 314 degrees per second.
        rotk = ik*3.14f*1000;
    }

    void Update() {
        transform.RotateAround(transform.position, transform.up, rotk * Time.deltaTime);
    }

}
public class Guide : MonoBehaviour {

    private static CameraBehaviour camobj;
    public static void SetCamera(CameraBehaviour _camobj) {
        camobj = _camobj;
    }

    void Update() {
        transform.rotation= camobj.transform.rotation;
    }

}
