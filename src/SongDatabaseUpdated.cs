/*
 * Stores songs one per .txt file. The constructor copies each file from StreamingAssets/songs into
 * persistent songs when the copy is missing or older, then lists the persistent folder. Reads
 * parse every file on each call, while writes overwrite files by position, pairing song i with
 * file i. A single instance lives on its own GameObject that survives scene loads. Each record is
 * id, owner, author, name, stars, percentage, category, price, tempo and notes, joined by dots.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class SongDatabaseUpdated : MonoBehaviour, ISongSource
{
    static SongDatabaseUpdated INSTANCE;
    FileInfo[] filesInformations;
    
    SongDatabaseUpdated()
    {
        DirectoryInfo directory = new DirectoryInfo(Path.Combine(Application.streamingAssetsPath, "songs"));
        // The listed file names decide which files are copied.
        filesInformations = directory.GetFiles("*.txt");

        for (int i = 0; i < filesInformations.Length; i++)
        {
            string pathTo = Path.Combine(Application.persistentDataPath + "/songs/", filesInformations[i].Name);
            string pathFrom = Path.Combine(Application.streamingAssetsPath + "/songs/", filesInformations[i].Name);

            if (!File.Exists(pathTo) || File.GetLastWriteTimeUtc(pathFrom) > File.GetLastWriteTimeUtc(pathTo))
            {
                // Paths given as URLs are fetched with WWW, blocking until done, and written only
                // when there is no error.
                if (pathFrom.Contains("://"))
                {
                    WWW www = new WWW(pathFrom);
                    while (!www.isDone) { }
                    if (string.IsNullOrEmpty(www.error))
                        File.WriteAllBytes(pathTo, www.bytes);

                }
                else
                {
                    // File.Exists is false for a directory, so CreateDirectory is called on every
                    // pass; it does nothing when the folder exists.
                    if (!File.Exists(Application.persistentDataPath + "/songs/"))
                    {
                        Directory.CreateDirectory(Application.persistentDataPath + "/songs/");
                    }
                    if (File.Exists(pathFrom))
                    {
                        File.Copy(pathFrom, pathTo, true);
                    }
                    else
                    {
                        Debug.Log("ERROR: the file DB named " + filesInformations[i].Name + " doesn't exist in the StreamingAssets Folder, please copy it there.");
                    }
                }

            }
        }
        // The songs are read and saved in the persistent copies.
        filesInformations = Directory.CreateDirectory(Application.persistentDataPath + "/songs/").GetFiles("*.txt");
    }

    /// <summary>
    /// The first call creates the GameObject and component, which runs the copying constructor.
    /// </summary>
    public static SongDatabaseUpdated Instance()
    {
        if (INSTANCE == null)
        {
            GameObject container = new GameObject();
            INSTANCE = container.AddComponent<SongDatabaseUpdated>();
            DontDestroyOnLoad(INSTANCE);
        }
        return INSTANCE;
    }

    public List<SongModel> GetAllSongs()
    {
        List<SongModel> songs = new List<SongModel>();

        foreach (FileInfo file in filesInformations)
        {
            StreamReader streamReader = new StreamReader(Path.Combine(file.Directory.ToString(),file.Name));
            string text = streamReader.ReadToEnd();
            streamReader.Close();
            // Splitting on '.' means no field may contain a dot, or the later fields shift.
            string[] songInformations = text.Split('.');
            SongModel song = new SongModel(int.Parse(songInformations[0]), int.Parse(songInformations[1]), songInformations[2], songInformations[3]);
            song.Stars = int.Parse(songInformations[4]);
            song.Percentage = int.Parse(songInformations[5]);
            song.Category = int.Parse(songInformations[6]);
            song.Price = int.Parse(songInformations[7]);
            song.Tempo = int.Parse(songInformations[8]);
            song.Notes = songInformations[9];
            songs.Add(song);
        }
        return songs;
    }

    public void SaveAllSongs(List<SongModel> songs)
    {
        for (int i = 0; i < songs.Count; i++)
        {
            // Song i is written to file i, which lines up because GetAllSongs builds its list in
            // filesInformations order.
            StreamWriter streamWriter = new StreamWriter(Path.Combine(filesInformations[i].Directory.ToString(), filesInformations[i].Name));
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
            streamWriter.Write(songBuilder.ToString());
            streamWriter.Close();
        }
    }

    /// <summary>
    /// Every call reparses all files and returns the first song with a matching id, or null.
    /// </summary>
    public SongModel GetSongById(int id)
    {
        List<SongModel> songs = GetAllSongs();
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
        List<SongModel> songs = GetAllSongs();

        for (int i = 0; i < songs.Count;i++ )
        {
            if (songs[i].Id == song.Id)
            {
                songs[i] = song;
            }
        }
        // SongModel does not override Equals, so Contains checks references; after a replacement
        // the same object is in the list and nothing is appended.
        if (!songs.Contains(song))
        {
            // A new song is saved in a file of its own.
            songs.Add(song);
            Array.Resize(ref filesInformations, songs.Count);
            // A new song gets a file named after its id, for example id 42 gives "42.txt".
            filesInformations[songs.Count - 1] = new FileInfo(Path.Combine(Application.persistentDataPath + "/songs/", song.Id + ".txt"));
        }
        SaveAllSongs(songs);
    }

}
