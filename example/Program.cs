/*
 * Loads the image named by the first argument into a RawImage by calling ImageLoad's Update in a
 * 16 ms loop until it reports completion, prints the texture size, then encrypts and decrypts the
 * second argument under a newly generated TripleDES key and IV.
 */
using System;
using System.Security.Cryptography;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

GameObject gameObject = new GameObject();
RawImage rawImage = gameObject.AddComponent<RawImage>();
ImageLoad imageLoad = gameObject.AddComponent<ImageLoad>();
imageLoad.StartCoroutine(imageLoad.fetchImage(args[0], "Program"));
while (!imageLoad.complete)
{
    imageLoad.Update();
    Thread.Sleep(16);
}
if (rawImage.texture != null)
{
    Console.WriteLine("texture {0}x{1}", rawImage.texture.width, rawImage.texture.height);
}

TripleDES tripleDES = TripleDES.Create();
byte[] encrypted = TripleDES2.EncryptText(args[1], tripleDES.Key, tripleDES.IV);
Console.WriteLine("encrypted " + Convert.ToBase64String(encrypted));
Console.WriteLine("decrypted " + TripleDES2.DecryptText(encrypted, tripleDES.Key, tripleDES.IV));
