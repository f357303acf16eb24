using System.IO;
using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Saves the picture at the dispatched path for the player. The device's photo album is a folder
/// under Application.persistentDataPath here; the picture is copied there under its own name.
/// </summary>
public class SaveImageCommand : Command
{
    public const string AlbumFolder = "Album";

    [Inject]
    public string imagePath { get; set; }

    public override void Execute()
    {
        if (!File.Exists(imagePath))
        {
            Debug.LogWarning("SaveImageCommand: no picture at " + imagePath);
            return;
        }
        string album = Path.Combine(Application.persistentDataPath, AlbumFolder);
        Directory.CreateDirectory(album);
        string savedPath = Path.Combine(album, Path.GetFileName(imagePath));
        File.Copy(imagePath, savedPath, true);
        Debug.Log("SaveImageCommand: picture saved to " + savedPath);
    }
}
