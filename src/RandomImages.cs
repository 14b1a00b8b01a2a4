using UnityEngine;


public class RandomImages : MonoBehaviour
{
	public Texture2D pic0, pic1, pic2, pic3,pic4;

	private Texture2D[] pics;
	public int pick, width, hight, x, y;
	
	private int i;
	private float timer=0;


	void Start()
	{
		//The textures are placed in the instatiation boxes
		pics = new Texture2D[5];
		
			pics[0] = pic0;
			pics[1] = pic1;
			pics[2] = pic2;
			pics[3] = pic3;
		    pics[4] = pic4;
		//Every 2.5 seconds the texture is set to a random texute within the hash "pics".

	}

	void Update()
	{
		// timer starts at 0, so a picture is picked on the first frame.
		timer -= Time.deltaTime;
		if (timer < 0)
		{
			timer = 2.5f;
			
			// Re-rolls until the index changes, so the same picture never shows twice in a row.
			for (i = pick; i == pick; pick = Random.Range(0, 5)) { }
		}
	}

	void OnGUI()
	{
		GUI.DrawTexture (new Rect (x, y, width, hight), pics[pick]);
	}
} 
