using UnityEngine;

/// <summary>
/// This component is attached but has no behaviour yet.
/// </summary>
public class ItemManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {        
    
    }
}
