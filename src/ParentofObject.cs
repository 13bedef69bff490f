using UnityEngine;

public class ParentofObject : MonoBehaviour
{
    /// <summary>
    /// Only holds a player reference for the Inspector and has no behaviour.
    /// </summary>
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
