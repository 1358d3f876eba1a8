/*
 * Stores all songs in one file, persistentDataPath/database.txt. Records are separated by ';' and
 * fields by '.'. The constructor copies the file from StreamingAssets when the persistent copy is
 * missing or older. Every read and write reloads or rewrites the whole file, and Instance keeps a
 * single component alive across scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;
using System;

public class SongTextDatabase : MonoBehaviour, ISongSource
{
    private string fileName = "database";
    private static SongTextDatabase db;

    private SongTextDatabase()
    {
        string fileFullPath = System.IO.Path.Combine(Application.persistentDataPath, fileName + ".txt");
        string fileUrl = System.IO.Path.Combine(Application.streamingAssetsPath, fileName + ".txt");
        // A newer file in StreamingAssets replaces the persistent copy, which discards scores
        // saved there.
        if (!File.Exists(fileFullPath) || (File.GetLastWriteTimeUtc(fileUrl) > File.GetLastWriteTimeUtc(fileFullPath)))
        {
            // Paths given as URLs are fetched with WWW, blocking until done, and written only when
            // there is no error.
            if (fileUrl.Contains("://"))
            {
                WWW www = new WWW(fileUrl);
                while (!www.isDone) { }
                if (string.IsNullOrEmpty(www.error))
                    File.WriteAllBytes(fileFullPath, www.bytes);
            }
            else
            {
                if (File.Exists(fileUrl))
                {
                    File.Copy(fileUrl, fileFullPath, true);
                }
                else
                {
                    Debug.Log("ERROR: the file DB named " + fileName + " doesn't exist in the StreamingAssets Folder, please copy it there.");
                }
            }

        }

    }

    public static SongTextDatabase Instance()
    {
        if (db == null)
        {
            GameObject container = new GameObject();
            db = container.AddComponent<SongTextDatabase>();
            DontDestroyOnLoad(db);
        }
        return db;
    }

    public List<SongModel> GetAllSongs()
    {
        return LoadAllFromDB();
    }

    public SongModel GetSongById(int id)
    {
        List<SongModel> songs = LoadAllFromDB();
        foreach (SongModel s in songs)
        {
            if (s.Id == id)
            {
                return s;
            }
        }
        return null;
    }

    public void AddOrReplaceSong(SongModel song)
    {
        List<SongModel> songs = LoadAllFromDB();

        for (int i = 0; i < songs.Count; i++)
        {
            if (songs[i].Id == song.Id)
            {
                // The matching entry is removed and the new one is appended below, so a replaced
                // song moves to the end of the file.
                songs.RemoveAt(i);
            }
        }
        songs.Add(song);
        SaveAllSongs(songs);
    }

    private List<SongModel> LoadAllFromDB()
    {

        List<SongModel> songs = new List<SongModel>();

        StreamReader streamReader = new StreamReader(Application.persistentDataPath + "/" + fileName + ".txt");
        string text = streamReader.ReadToEnd();
        streamReader.Close();

        // There must be no trailing ';', because an empty record would fail to parse; SaveAllSongs
        // writes separators only between records.
        string[] songInformations = text.Split(';');

        foreach (string song in songInformations)
        {
            // A dot inside any field would shift the fields after it.
            string[] information = song.Split('.');
            SongModel songModel = new SongModel(int.Parse(information[0]), int.Parse(information[1]), information[2], information[3]);
            songModel.Stars = int.Parse(information[4]);
            songModel.Percentage = int.Parse(information[5]);
            songModel.Category = int.Parse(information[6]);
            songModel.Price = int.Parse(information[7]);
            songModel.Tempo = int.Parse(information[8]);
            songModel.Notes = information[9];
            songs.Add(songModel);
        }

        return songs;
    }

    public void SaveAllSongs(List<SongModel> songs)
    {
        // Passing false overwrites the file instead of appending.
        StreamWriter streamWriter = new StreamWriter(Application.persistentDataPath + "/" + fileName + ".txt", false);
        for (int i = 0; i < songs.Count; i++)
        {

            StringBuilder songBuilder = new StringBuilder();

            songBuilder.Append(songs[i].Id + ".");
            songBuilder.Append(songs[i].OwnerId + ".");
            songBuilder.Append(songs[i].Author + ".");
            songBuilder.Append(songs[i].Name + ".");
            songBuilder.Append(songs[i].Stars + ".");
            songBuilder.Append(songs[i].Percentage + ".");
            songBuilder.Append(songs[i].Category + ".");
            songBuilder.Append(songs[i].Price + ".");
            songBuilder.Append(songs[i].Tempo + ".");
            songBuilder.Append(songs[i].Notes);
            if (i != songs.Count - 1)
            {
                // The newline becomes leading whitespace on the next record's id, which int.Parse
                // accepts.
                songBuilder.Append(";\n");
            }
            streamWriter.Write(songBuilder.ToString());
        }
        streamWriter.Close();
    }

}
