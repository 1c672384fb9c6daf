/*
 * Scrolls the renderer's main texture sideways at speed units per second, beginning from the start
 * offset.
 */
using UnityEngine;

public class Parallax : MonoBehaviour {
    public float start;
    public float speed = 0.5f;
    Vector2 offset = new Vector2(0, 0);

    // Update is called once per frame  
    void Update()
    {
        offset.x = start + Time.time * speed;
        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }  

}
