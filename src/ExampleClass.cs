using UnityEngine;

/// <summary>
/// Scrolls this renderer's main texture sideways once the bike body reports that background
/// scrolling has started.
/// </summary>
public class ExampleClass : MonoBehaviour
{
    float scrollSpeed;
    public Renderer rend;

    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    void Update()
    {
        float offset = Time.time * scrollSpeed;
        GameObject bikeBody = GameObject.FindWithTag("bikebody");
        if (bikeBody.GetComponent<BikeController>().startBgScroll)
        {
            //背景循环循环滚动 
            if (scrollSpeed <= 0.01f) {
                // Grows the speed a little each frame until it passes 0.01, so the scroll ramps
                // up to a steady speed.
                scrollSpeed += Time.smoothDeltaTime / 300;
            }
            rend.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
        }
    }
}
