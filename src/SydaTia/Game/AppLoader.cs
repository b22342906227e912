/*
 * Reads the ApplicationMgr singleton in Awake and logs its type name, then destroys this loader's
 * own game object in Start.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class AppLoader : MonoBehaviour
    {
        private void Awake()
        {            
            Log.i("Init[{0}]", TMonoSingleton<ApplicationMgr>.S.GetType().Name);
        }

        private void Start()
        {
            Destroy(gameObject);
        }
    }
}
