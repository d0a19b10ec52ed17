/*
 * Turns a flare to face the shared camera and shows it only when the view lines up with the
 * machine's up axis; SetCamera and SetMachine must run before Update.
 */
using UnityEngine;

public class Flare2 : MonoBehaviour {
  private static CameraBehaviour camobj;
  private GameObject machine;
  private bool isInvisible;

  public static void SetCamera(CameraBehaviour _camobj) {
    camobj = _camobj;
  }

  public void SetMachine(GameObject _machobj) {
    machine = _machobj;
  }

  private void Update() {
    if (this.isInvisible) {
      return;
    }
    this.transform.rotation = ((Component) camobj).transform.rotation;
    float eta = Vector3.Dot(this.machine.transform.up, ((Component) camobj).transform.forward);
    if (eta > 0.97f) {
      // Maps eta from 0.97..1 onto 0..1; for example eta 0.985 gives 0.5, so the scale is (2,
      // 0.48, 1).
      float num = (eta - 0.97f) / 0.03f;
      this.transform.localScale = new Vector3(8f * num * num, 0.36f + 0.24f * num, 1f);
    }
    else {
      this.transform.localScale = Vector3.zero;
    }
  }

  private void OnBecameInvisible() {
    this.isInvisible = true;
  }

  private void OnBecameVisible() {
    this.isInvisible = false;
  }
}
