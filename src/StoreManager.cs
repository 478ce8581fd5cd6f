using UnityEngine;

/// <summary>
/// Only logs that it is active.
/// </summary>
public class StoreManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Store Manager Active");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
