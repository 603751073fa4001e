/*
 * Shows rarity as a row of child star objects, treating the number of active stars as the
 * RarityType's integer value.
 */
using UnityEngine;
using System.Collections.Generic;

public class RarityStars : MonoBehaviour 
{
	private List<GameObject> stars;
	
	private void Awake()
	{
		stars = new List<GameObject>();
		// Children are captured once, in hierarchy order, so stars added later are not counted.
		foreach (Transform child in transform)
		{
			stars.Add(child.gameObject);
		}
	}

	public void SetRarity(RarityType rarity)
	{
		int activeValue = (int)rarity;
		
		for (int i = 0 ; i < stars.Count ; i++) 
		{
			// For a value of 3 with five stars, the first three are shown. Values above the child
			// count show every star.
			stars[i].SetActive(i < activeValue);
		}
	}
	
	public RarityType GetRarity()
	{
		int activeValue = 0;
		
		// Counts active stars wherever they sit, not only a leading run.
		foreach (GameObject star in stars) 
		{
			if (star.activeSelf)
			{
				activeValue++;
			}
		}

		
		
		return (RarityType)activeValue;
	}
}
