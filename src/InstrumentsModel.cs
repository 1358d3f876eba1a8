using UnityEngine;
using System;

[Serializable]
public class InstrumentsModel {
    public int part;
    public int id;
    public string name;
    public bool avalible = true;
}
