/*
 * Tests ImageLoad against a local HttpListener that answers one request with a fixed PNG body and
 * a chosen status, calling Update in a loop as frames would. It also checks that TripleDES2 gives
 * back the original text and returns null for truncated ciphertext.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Tests
{
    [Theory]
    [InlineData(200, 3)]
    [InlineData(404, 0)]
    public void UpdatePutsFetchedPictureIntoRawImage(int status, int width)
    {
        string url = "http://127.0.0.1:8765/";
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        string userAgent = null;
        // GetContext blocks until the single request arrives, so serve.Wait below only returns
        // once ImageLoad has actually sent its request.
        Task serve = Task.Run(() =>
        {
            HttpListenerContext context = listener.GetContext();
            userAgent = context.Request.UserAgent;
            context.Response.StatusCode = status;
            context.Response.Close(Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAAAAAC4HznGAAAADklEQVR42mNoaGhgAGIADAgDAdjJ9/AAAAAASUVORK5CYII="), false);
        });

        GameObject gameObject = new GameObject();
        RawImage rawImage = gameObject.AddComponent<RawImage>();
        ImageLoad imageLoad = gameObject.AddComponent<ImageLoad>();
        imageLoad.StartCoroutine(imageLoad.fetchImage(url + "pic.png", "Tests"));
        // The 500-frame cap, about 8 seconds at 16 ms each, makes a stuck load fail the completion
        // assertion instead of hanging the test.
        for (int frame = 0; frame < 500 && !imageLoad.complete; frame++)
        {
            imageLoad.Update();
            Thread.Sleep(16);
        }
        serve.Wait();
        listener.Stop();

        Assert.True(imageLoad.complete);
        Assert.Equal("Tests", userAgent);
        // A missing texture counts as width 0, so the 404 case expects no texture to be set.
        Assert.Equal(width, rawImage.texture?.width ?? 0);
    }

    [Fact]
    public void DecryptTextGivesBackExactlyTheEncryptedText()
    {
        TripleDES tripleDES = TripleDES.Create();
        string text = "The quick brown fox jumps over the lazy dog";
        byte[] encrypted = TripleDES2.EncryptText(text, tripleDES.Key, tripleDES.IV);
        Assert.Equal(text, TripleDES2.DecryptText(encrypted, tripleDES.Key, tripleDES.IV));
        // Dropping the last byte breaks the ciphertext, and the test expects null rather than an
        // exception or partial text.
        Assert.Null(TripleDES2.DecryptText(encrypted[..^1], tripleDES.Key, tripleDES.IV));
    }
}
