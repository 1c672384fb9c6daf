using UnityEngine;

/// <summary>
/// Reads the horizontal axis into a local vector and does nothing with it; speed is never used.
/// </summary>
public class Move : MonoBehaviour {
    public float speed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // 接受键盘输入
        Vector3 moveVector = new Vector3(Input.GetAxis ("Horizontal"), 0, 0);   //代表通过按下左右方向键，然后返回的值，范围是-1到+1，左边是负值，右边正值
	}
}
