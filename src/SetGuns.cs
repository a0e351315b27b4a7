/*
 * Turns a difficulty value into machine-gun settings. For each setting it blends an easy and a
 * hard value, then adds a random extra. The results go into MachineGunner's static fields, so
 * every gunner shares them. Only grandchildren of this transform are searched. Each gunner found
 * redraws the random parts, and the last one found sets the final values.
 */
using UnityEngine;

[System.Serializable]
public class SetGuns : MonoBehaviour {
    /// <summary>
    /// Each Easy/Hard pair is the value at difficulty 0 and 1; Rnd is the largest random extra.
    /// </summary>
    public float fireRateHard;
    public float fireRateEasy;
    public float fireRateRnd;
    public float bulletSpeedHard;
    public float bulletSpeedEasy;
    public float bulletSpeedRnd;
    public int maxShotsHard;
    public int maxShotsEasy;
    public int maxShotsRnd;
    public int randExtraShotsHard;
    public int randExtraShotsEasy;
    public int randExtraShotsRnd;
    public float reloadDelayHard;
    public float reloadDelayEasy;
    public float reloadDelayRnd;
    public float maxExtraTiltHard;
    /// <summary>
    /// maxExtraTiltEasy and BulletMassEasy get no value here, so they stay 0 unless set in the
    /// inspector.
    /// </summary>
    public float maxExtraTiltEasy;
    public float maxExtraTiltRnd;
    public float minExtraTiltHard;
    public float minExtraTiltEasy;
    public float minExtraTiltRnd;
    public float distScaleHard;
    public float distScaleEasy;
    public float distScaleRnd;
    public float BulletMassHard;
    public float BulletMassEasy;
    public SetGuns () {
        fireRateHard = 0.02f;
        fireRateEasy = 0.05f;
        fireRateRnd = 0.01f;
        bulletSpeedHard = 1110;
        bulletSpeedEasy = 800;
        bulletSpeedRnd = 10;
        maxShotsHard = 15;
        maxShotsEasy = 4;
        maxShotsRnd = 2;
        randExtraShotsHard = 10;
        randExtraShotsEasy = 3;
        randExtraShotsRnd = 3;
        reloadDelayHard = 1f;
        reloadDelayEasy = 3f;
        reloadDelayRnd = 0.8f;
        maxExtraTiltHard = 0.1f;
        maxExtraTiltRnd = 0.04f;
        minExtraTiltHard = -0.1f;
        minExtraTiltEasy = -1f;
        minExtraTiltRnd = 0.04f;
        distScaleHard = 900;
        distScaleEasy = 600;
        distScaleRnd = 50;
        BulletMassHard = 0.04f;
    }

    public virtual void SetDifficulty (float difficulty) {
        MachineGunner mg ;
        foreach (Transform child in transform) {
            foreach (Transform grandchild in child.transform) {
                mg = grandchild.GetComponent("MachineGunner") as MachineGunner;
                if(mg) {
                    // Mathf.Lerp clamps difficulty to 0 to 1. Extras scaled by (1-difficulty)
                    // vanish at difficulty 1: fireRate is then 0.02 exactly, and at 0 it is 0.05
                    // plus up to 0.01.
                    MachineGunner.fireRate = Mathf.Lerp(fireRateEasy, fireRateHard, difficulty) + Random.Range (0f, fireRateRnd) * (1-difficulty);
                    MachineGunner.bulletSpeed = Mathf.Lerp(bulletSpeedEasy, bulletSpeedHard, difficulty) + Random.Range (0f, bulletSpeedRnd);
                    // Integer Random.Range excludes its maximum. At difficulty 0.5 this gives 9.5
                    // plus 0 or 1, truncated to 9 or 10.
                    MachineGunner.maxShots = (int)(Mathf.Lerp(maxShotsEasy, maxShotsHard, difficulty) + Random.Range (0, maxShotsRnd));
                    // At difficulty 0.5 this gives 6.5 plus 0 to 2, truncated to 6, 7 or 8.
                    MachineGunner.randExtraShots = (int)(Mathf.Lerp(randExtraShotsEasy, randExtraShotsHard, difficulty) + Random.Range (0, randExtraShotsRnd));
                    MachineGunner.reloadDelay = Mathf.Lerp(reloadDelayEasy, reloadDelayHard, difficulty) + Random.Range (0f, reloadDelayRnd);
                    MachineGunner.maxExtraTilt = Mathf.Lerp(maxExtraTiltEasy, maxExtraTiltHard, difficulty) + Random.Range (0f, maxExtraTiltRnd) * (1-difficulty);
                    MachineGunner.minExtraTilt = Mathf.Lerp(minExtraTiltEasy, minExtraTiltHard, difficulty) + Random.Range (0f, minExtraTiltRnd) * (1-difficulty);
                    MachineGunner.distScale = Mathf.Lerp(distScaleEasy, distScaleHard, difficulty) + Random.Range (0f, distScaleRnd) * (1-difficulty);
                    // The square is kept in step with distScale each time it is set.
                    MachineGunner.distScaleSq = MachineGunner.distScale * MachineGunner.distScale;
                    MachineGunner.bulletMass = Mathf.Lerp(BulletMassEasy, BulletMassHard, difficulty);
                }
            }
        }
    }
}
