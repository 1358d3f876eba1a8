/*
 * Loads every song once, then has the ScrollView's button builder list only the current category,
 * starting at category 0 and rebuilding on each changeCategory call.
 */
using UnityEngine;
using System.Collections.Generic;

public class CategoryController : MonoBehaviour {

    private List<SongModel> songs;
    private int currentCategory;

    private CreateScrollButtons creator;
    
	// Use this for initialization
	void Start () {
        songs = SongTextDatabase.Instance().GetAllSongs();

        creator = GameObject.Find("ScrollView").GetComponent<CreateScrollButtons>();
        creator.FillButtonList(songs, currentCategory);
	}

    public void changeCategory(int newCategory){
        currentCategory = newCategory;
        creator.FillButtonList(songs, currentCategory);
    }
}
