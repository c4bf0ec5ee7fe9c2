using UnityEngine;

public class RotateDisplay : MonoBehaviour
{
    public Vector3 speed;
    // Start is called before the first frame update
    void Start()
    {        
    }

    // Update is called once per frame
    void Update()
    {
        // Speed is degrees per second on each axis; deltaTime keeps it frame-rate independent.
        transform.Rotate(speed*Time.deltaTime);
    }
}
