using UnityEngine;

[System.Serializable]
public class SelectedResetAHfromPanel : MonoBehaviour {
    bool flash;
    long flashDelay;
    long myTime;
    Vector3 accRaw;
    Vector3 rotatedTiltVec;
    public SelectedResetAHfromPanel () {
        // With flash true and myTime at 0, the first Update sends StopFlashingAH straight away.
        flash = true;
        // Ticks are 100 ns, so 9,000,000 ticks give a 0.9 s flash.
        flashDelay = 900000 * 10;
    }

    public virtual void Selected () {
        MakeTiltOffsetMatrix();
        gameObject.SendMessage("StartFlashingAH");
        myTime = System.DateTime.Now.Ticks + flashDelay;
        flash = true;
    }
    public virtual void MakeTiltOffsetMatrix () {
        accRaw = Input.acceleration;
        // Rotates the current gravity, projected onto the y-z plane, onto straight back (0, 0, -1),
        // the neutral that INIT and the flight scripts use. The x tilt is ignored.
        INIT.calibrationMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.FromToRotation(new Vector3(0, accRaw.y, accRaw.z).normalized, new Vector3(0, 0, -1)), new Vector3(1, 1, 1));
    }
    public virtual void Update () {
        if(flash)if (System.DateTime.Now.Ticks > myTime) {
                flash = false;
                gameObject.SendMessage("StopFlashingAH", null, SendMessageOptions.DontRequireReceiver);
            }
    }
}
