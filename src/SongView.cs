/*
 * Display data for one song button, built from a song model by CreateScrollButtons.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SongView{
    public int id;
    public string name;

    public string percentage;
    public Sprite star1;
    public Sprite star2;
    public Sprite star3;
    public int price;
}
