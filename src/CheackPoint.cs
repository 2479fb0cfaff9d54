/*
 * Stores level progress as a comma-separated line of '0'/'1' flags in a file under the streaming
 * assets folder. Awake sets the path, and resets the file only in the "nivel" scene. editFile sets
 * one phase's flag, and readFile hands the raw text to callers that count the flags.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CheackPoint : MonoBehaviour
{
    private string filepath;
    public GameObject platfeedback;

    private void Awake()
    {
        // Every other method reads this path, so none of them may run before Awake.
        filepath = Application.streamingAssetsPath + "/save.csv";
        if (SceneManager.GetActiveScene().name.Equals("nivel"))
        {
            Debug.Log("TRUE");
            createFile();
        }
    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void createFile()
    {
        // Both branches leave exactly "0,0,0,0,0", so entering the "nivel" scene always clears
        // saved progress.
        if (File.Exists(filepath))
        {
            File.Delete(filepath);
            File.Create(filepath).Dispose();

            File.AppendAllText(filepath, "0,0,0,0,0");
        }
        else
        {
            Debug.Log("oi");
            File.AppendAllText(filepath, "0,0,0,0,0");
            Debug.Log("xau");
        }
    }

    public void editFile(int id_fase)
    {
        string chars = File.ReadAllText(filepath);
        Debug.Log("aux :" + chars);
        char[] arr = chars.ToCharArray();
        chars = string.Empty;
        // j counts the flags seen so far, so id_fase sets the phase's own slot. From "0,0,0,0,0",
        // editFile(2) gives "0,1,0,0,0", and calling editFile(2) again leaves it so.
        int j = 0;
        for (int i = 0; i < arr.Length; i++)
        {
            if (!arr[i].Equals(','))
            {
                j++;
                if (j == id_fase)
                {
                    Debug.Log("J:" + j);
                    arr[i] = '1';
                }
            }
            chars += arr[i];
            Debug.Log("aux:" + chars);
        }
        File.WriteAllText(filepath, chars);
    }

    public string readFile()
    {
        return File.ReadAllText(filepath);
    }

    public bool ExisteArquivo()
    {
        return File.Exists(filepath);
    }
}
