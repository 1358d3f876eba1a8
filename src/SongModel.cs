/*
 * Holds one song's data. Id, owner, author and name are fixed by the constructor, while price,
 * tempo, category, notes, best percentage and stars can be changed. The databases build these
 * objects from dot-separated text fields and write them back the same way.
 */
using System;

[Serializable]
public class SongModel
{

    private int _id;
    private int _price;
    private int _ownerId;
    private int _tempo;
    private int _category;
    /// <summary>
    /// Stays null until it is set.
    /// </summary>
    private string _notes;
    /// <summary>
    /// Holds the best score so far, which the result scene compares against the new score.
    /// </summary>
    private int _percentage;
    private int _stars;
    /// <summary>
    /// The default is overwritten by the constructor, so it ends up with whatever value is passed
    /// in, even null.
    /// </summary>
    private string _name = string.Empty;
    private string _author = string.Empty;

    public SongModel(int id, int ownerId, string author, string name)
    {
        _ownerId = ownerId;
        _id = id;
        _author = author;
        _name = name;
    }

    public int Id
    {
        get { return _id; }
    }

    public int Price
    {
        get { return _price; }
        set { _price = value; }
    }

    public int OwnerId
    {
        get { return _ownerId; }
    }

    public int Tempo
    {
        get { return _tempo; }
        set { _tempo = value; }
    }

    public string Name
    {
        get { return _name; }
    }

    public string Author
    {
        get { return _author; }
    }

    public int Category
    {
        get { return _category; }
        set { _category = value; }
    }

    public string Notes
    {
        get { return _notes; }
        set { _notes = value; }
    }

    public int Percentage
    {
        get { return _percentage; }
        set { _percentage = value; }
    }

    public int Stars
    {
        get { return _stars; }
        set { _stars = value; }
    }
}
