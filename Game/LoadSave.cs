/*
 * Runs a startup test of several ways to store one sample string, logging each result. The string
 * is read back through a MemoryStream and then saved and reloaded under the "data" key in
 * PlayerPrefs. It is written to and read from data.txt in the working directory, and TestFile.txt
 * is printed line by line if it can be opened. Finally the string is written to and read from
 * data.txt in a Documents folder next to the app's folder.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

[Serializable]
public class LoadSave : MonoBehaviour
{
    public LoadSave()
    {
    }

    public virtual void Start()
    {
        string sample = "Testing unity streams";
        byte[] bytes = Encoding.UTF8.GetBytes(sample);
        MemoryStream memoryStream = new MemoryStream(bytes);
        StreamReader streamReader = new StreamReader(memoryStream);
        string text = streamReader.ReadToEnd();
        Debug.Log("Memory stream: " + text);
        PlayerPrefs.SetString("data", text);
        Debug.Log("From PlayerPrefs: " + PlayerPrefs.GetString("data"));
        TextWriter textWriter = new StreamWriter("data.txt");
        textWriter.WriteLine(text);
        textWriter.Close();
        TextReader textReader = new StreamReader("data.txt");
        Debug.Log("From file data.txt: " + textReader.ReadLine());
        textReader.Close();
        // Only the TestFile.txt read is guarded; if it fails, the message is logged and startup
        // continues.
        try
        {
            StreamReader streamReader2 = new StreamReader("TestFile.txt");
            string line = streamReader2.ReadLine();
            while (line != null)
            {
                print(line);
                line = streamReader2.ReadLine();
            }
            streamReader2.Close();
        }
        catch (Exception exception)
        {
            Debug.Log("The file could not be read: ");
            Debug.Log(exception.Message);
        }
        // Drops the last five characters of dataPath and then everything from the last slash; for
        // example, /a/b/App/Data becomes /a/b/App, then /a/b, giving /a/b/Documents.
        string parentFolder = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
        parentFolder = parentFolder.Substring(0, parentFolder.LastIndexOf("/"));
        string documentsFolder = parentFolder + "/Documents";
        TextWriter textWriter2 = new StreamWriter(documentsFolder + "/data.txt");
        textWriter2.WriteLine(text);
        textWriter2.Close();
        TextReader textReader2 = new StreamReader(documentsFolder + "/data.txt");
        Debug.Log("From Iphone file data.txt: " + textReader2.ReadLine());
        textReader2.Close();
    }

    public virtual void Main()
    {
    }
}
