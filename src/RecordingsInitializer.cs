/*
 * Builds the recordings list from the .txt files under persistentDataPath/records. It numbers the
 * files from 0 in the order GetFiles returns them and passes them to the ScrollView's
 * CreateScrollRecordings. It then selects the first file's id and scrolls to the top.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class RecordingsInitializer : MonoBehaviour
{
    private List<RecordingsModel> recordings;
    private CreateScrollRecordings creator;

    private string filepath;
    private DirectoryInfo directory;
    private FileInfo[] fileInformations;

    void Awake()
    {
        Initialize();
    }

    /// <summary>
    /// This is called on Awake and again after a recording is deleted, so the list is rebuilt from
    /// disk each time.
    /// </summary>
    public void Initialize(int part = 0)
    {
        creator = GameObject.Find("ScrollView").GetComponent<CreateScrollRecordings>();
        ScrollRect sRec = GameObject.Find("ScrollView").GetComponent<ScrollRect>();
        creator.FillButtonList(getAllRecordingsModels(), sRec);
        // 1 is the top of a vertical ScrollRect.
        sRec.verticalNormalizedPosition = 1;
    }

    public Dictionary<int, RecordingsModel> getAllRecordingsModels()
    {
        filepath = Application.persistentDataPath + "/records/";
        Dictionary<int, RecordingsModel> recordings = new Dictionary<int, RecordingsModel>();

        if (!Directory.Exists(filepath))
        {
            // When there are no files it returns an empty dictionary and leaves CurrentRecordingId
            // unchanged.
            NoFiles();
            return recordings;
        }
        directory = new DirectoryInfo(filepath);
        fileInformations = directory.GetFiles("*.txt");
        if (fileInformations.Length == 0)
        {
            NoFiles();
            return recordings;
        }

        int order = 0;
        foreach (FileInfo file in fileInformations)
        {
            RecordingsModel recordingToAdd = new RecordingsModel();
            // Removing the last four characters drops the ".txt" extension.
            recordingToAdd.name = file.Name.Remove(file.Name.Length - 4);
            // The text from the seventh character on must be an integer, so a name like "abcdef7"
            // gives id 7; anything else throws.
            recordingToAdd.id = int.Parse(recordingToAdd.name.Substring(6));
            recordings.Add(order, recordingToAdd);
            order++;
        }
        CreateScrollRecordings creator = GameObject.Find("ScrollView").GetComponent<CreateScrollRecordings>();
        // Key 0 is the first file found, which becomes the current selection.
        creator.CurrentRecordingId = recordings[0].id;
        return recordings;
    }

    private void NoFiles()
    {

    }
}
