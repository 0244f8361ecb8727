// Stand-in for the Unity engine's downloads and textures: file:// is read from disk at once,
// http(s) through HttpClient. Art is a blank placeholder, so a texture only keeps its bytes.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		public readonly byte[] bytes;

		public Texture2D(byte[] bytes)
		{
			this.bytes = bytes;
		}
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<byte[]> download;

		public WWW(string url)
		{
			try
			{
				Uri uri = new Uri(url);
				download = uri.IsFile ? Task.FromResult(File.ReadAllBytes(uri.LocalPath)) : client.GetByteArrayAsync(uri);
			}
			catch (Exception e)
			{
				download = Task.FromException<byte[]>(e);
			}
		}

		public bool isDone { get { return download.IsCompleted; } }

		public string error { get { return download.IsFaulted ? download.Exception.InnerException.Message : null; } }

		public Texture2D texture { get { return new Texture2D(download.Result); } }

		public void Dispose() { }
	}
}
