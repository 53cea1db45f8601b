/*
 * Holds a fixed array of inactive prefab copies, so CreatePool must run first. GetObject activates
 * and returns the first inactive copy, refills destroyed slots as it passes them, and returns null
 * when none is free.
 */
using UnityEngine;

public class Pool : MonoBehaviour {

	GameObject[] ObjectPool;
	GameObject ObjectToPool;
	
	public void CreatePool(GameObject ObjectToPool, int numberOfObjects){
		
		ObjectPool = new GameObject[numberOfObjects];
		this.ObjectToPool = ObjectToPool;

		for(int i=0;i<ObjectPool.Length;i++){
			ObjectPool[i] = Instantiate(ObjectToPool)as GameObject;
			ObjectPool[i].SetActive(false);
		}	
	}
	
	public GameObject GetObject(){
		for(int i=0;i<ObjectPool.Length;i++){
			if(ObjectPool[i]){
				if(ObjectPool[i].activeSelf== false){
					ObjectPool[i].SetActive(true);		
					return ObjectPool[i];
				}
			}else{
				ObjectPool[i] = Instantiate(ObjectToPool)as GameObject;
				ObjectPool[i].SetActive(false);	
			}
		}
		
		return null;
	}
}
