/*
 * Spawns windPrefab at this trigger's position and rotation whenever a Player-tagged collider
 * enters, if a prefab is set.
 */
using UnityEngine;

[System.Serializable]
public class WindScript : MonoBehaviour
{
    public	Transform		windPrefab;
    
    void  OnTriggerEnter ( Collider other  ){	
        if(windPrefab && other.gameObject.tag == "Player")
        {
            Instantiate(windPrefab,transform.position,transform.rotation);
        }
    }
}
