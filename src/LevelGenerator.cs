/*
 * Builds a straight track of platform prefabs spaced 15 units apart along the forward axis, all
 * under one "Level" object: an empty platform, a start platform, levelLength random track pieces,
 * a finish platform, then two empty platforms. Start derives levelLength from the saved last
 * level, so GenerateLevel needs to run after Start. GenerateLevel first destroys any earlier
 * "Level" object, so regenerating replaces the track instead of stacking a second one.
 */
using UnityEngine;
using System;

public class LevelGenerator : MonoBehaviour {
	public static LevelGenerator instance;
	public int levelLength;
	public int LengthRandomness = 5;
	public ColorOptions colorOptions;
	public Prefabs prefabs;

	void Start(){
		int lastLevel = PlayerPrefs.GetInt ("LastLevel", 1);

		// Integer Random.Range excludes its upper bound, so the offset runs from -LengthRandomness
		// to LengthRandomness-1. With lastLevel 10 and the default 5, LevelNum spans 5 to 14, and
		// dividing by three gives 1 to 4.
		int LevelNum = lastLevel - LengthRandomness + UnityEngine.Random.Range (0, 2 * LengthRandomness);

		LevelNum /= 3;

		if (LevelNum <= 0)
			LevelNum = 1;

		levelLength = LevelNum;

	}

	public void GenerateLevel()
	{
		ClearScene ();
	
		GameObject level = new GameObject("Level");
		if(colorOptions.changeColors)
		UnityEngine.Camera.main.backgroundColor = colorOptions.backgroundColor;
		
		GenerateStart (level);
		GenerateTrack (level);
		GenerateFinish (level);
	}
	
	[System.Serializable]
	public class ColorOptions
	{
		public bool changeColors;
		public Color backgroundColor;
		public Material colorBlockMaterial; 
	}
	
	[System.Serializable]
	public class Prefabs
	{
		public GameObject startPlatform;
		public GameObject finishPlatform;
		public GameObject emptyPlatform;
		public GameObject[] listOfPlatforms;
	}
	void GenerateStart(GameObject parent)
	{
		for(int i=0;i<1;i++)
		{
			GameObject obj = Instantiate(prefabs.emptyPlatform,Vector3.forward*15 * i,Quaternion.identity);
			obj.transform.parent = parent.transform;
		}
		
		for(int i=1;i<2;i++)
		{
			GameObject obj = Instantiate(prefabs.startPlatform,Vector3.forward*15 * i,Quaternion.identity);
			obj.transform.parent = parent.transform;
		}
	}
	void GenerateTrack(GameObject parent)
	{
		for(int i=2;i<levelLength+2;i++)
		{
			int index = UnityEngine.Random.Range(0,prefabs.listOfPlatforms.Length);
			GameObject obj = Instantiate(prefabs.listOfPlatforms[index],Vector3.forward* 15* i,Quaternion.identity);
			obj.transform.parent = parent.transform;
			
			if(colorOptions.colorBlockMaterial !=null && colorOptions.changeColors){
				
				// When recoloring is on, each track prefab needs an Obstacles/Color child path,
				// and every child under it gets the shared block material.
				foreach(Transform child in obj.transform.Find("Obstacles").Find("Color"))
				{
					child.GetComponent<MeshRenderer>().material = colorOptions.colorBlockMaterial;
				}
			}
		}
	}
	void GenerateFinish(GameObject parent)
	{
		GameObject obj = Instantiate(prefabs.finishPlatform,Vector3.forward * 15 * (levelLength + 2),Quaternion.identity);
		obj.transform.parent = parent.transform;
		
		for(int i=levelLength + 3;i<levelLength + 5;i++)
		{
			GameObject object1 = Instantiate(prefabs.emptyPlatform,Vector3.forward * 15 * i,Quaternion.identity);
			object1.transform.parent = parent.transform;
		}
	}
	void ClearScene()
	{
		if (GameObject.Find("Level") != null) {
			DestroyImmediate(GameObject.Find("Level"));
		}
	}
}
