using UnityEngine;

public class Flare1 : MonoBehaviour {
  private static CameraBehaviour camobj;
  private GameObject machine;

  public static void SetCamera(CameraBehaviour _camobj) {
    camobj = _camobj;
  }

  public void SetMachine(GameObject _machobj) {
    machine = _machobj;
  }

  private void Update() {
    this.transform.rotation = camobj.transform.rotation;
    // The model's up is the machine's heading, so eta nears 1 when the camera looks along it from
    // behind. Maps eta 0.8..1 to 0..1; at 0.9, num is 0.5, giving scale (1, 0.2, 1).
    float num = Mathf.Clamp01((Vector3.Dot(this.machine.transform.up, camobj.transform.forward) - 0.8f) / 0.2f);
    this.transform.localScale = new Vector3(2f * num, 0.4f * num, 1f);
  }
}
