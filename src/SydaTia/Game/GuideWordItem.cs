/*
 * Holds an OK button reference for a guide entry; OnShow has an empty body.
 */
using UnityEngine.UI;
using UnityEngine;
using Ixberex;


namespace SydaTia.Game
{
    public class GuideWordItem : MonoBehaviour
    {
        
        public Button buttonOk;

        public void OnShow()
        {
            
        }
    }

}
