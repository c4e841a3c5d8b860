using System;
using System.Reactive.Subjects;
using UnityEngine;

/// <summary>
/// The opponent of a challenge: a name and a picture, which is replaced once the profile picture has downloaded.
/// </summary>
public class OpponentInfo
{
    readonly Subject<Texture2D> _pictureDownloaded = new Subject<Texture2D>();

    public OpponentInfo(string name, Texture2D picture)
    {
        this.name = name;
        this.picture = picture;
    }

    public string name { get; private set; }

    public Texture2D picture { get; private set; }

    public IObservable<Texture2D> pictureDownloaded
    {
        get { return _pictureDownloaded; }
    }

    /// <summary>The profile picture has downloaded.</summary>
    public void PictureDownloaded(Texture2D downloaded)
    {
        picture = downloaded;
        _pictureDownloaded.OnNext(downloaded);
    }
}
