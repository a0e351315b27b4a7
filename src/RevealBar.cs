/*
 * Scrolls the material's _Mask texture vertically over time, so the battery paste mask keeps
 * creeping upward frame by frame.
 */
using UnityEngine;
     //script for filling up the battery paste
    public class RevealBar : MonoBehaviour {
        public  float pollDelay=0.3f;
        public  float scaleFactor=0.01f;
        public  float minY=-0.26f;
        public  float maxY=0.44f;
        public  float planeMin = 30;
        public  float planeMax = 3;
        public Transform aircraft;

        private float timeout;
        private bool heightOn = true;
        private float maxDamage;
        private float yValue;
    public void Update(){
        // The offset grows 0.05 per second from game start, so at 10 seconds it is 0.5.
        float upwardsScroll = Time.time * 0.05f;
        gameObject.renderer.material.SetTextureOffset ("_Mask", new Vector2(0, upwardsScroll));
    }
}
