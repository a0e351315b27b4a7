/*
 * Shifts the material's vertical texture offset to show the panel's states. Start sets the offset
 * to 0. ResetEverythingPanel sets it to 0.5, waits ten seconds, then sets it back to 0.
 */
using UnityEngine;
using System.Collections;
        public class ResetPanel : MonoBehaviour{
            public void  Start (){
                float dY=0;
                Vector2 offset = renderer.material.mainTextureOffset;
                offset.y = dY;
                renderer.material.mainTextureOffset = offset;
            }
        public IEnumerator ResetEverythingPanel (){
            //opens panel
            float dY=0.5f;
            Vector2 offset = renderer.material.mainTextureOffset;
            offset.y = dY;
            renderer.material.mainTextureOffset = offset;
            // This only runs when started as a coroutine, and the ten-second wait holds the panel
            // open.
            yield return new WaitForSeconds(10f);
            //closes panel
            dY=0;
            offset = renderer.material.mainTextureOffset;
            offset.y = dY;
            renderer.material.mainTextureOffset = offset;
        }
    
}
