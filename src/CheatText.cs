/*
 * Keeps this object across scene loads, and when the application quits it reads the first line of
 * play.url beside the data folder and opens it through the shell if it is an absolute http or
 * https address.
 */
using UnityEngine;
using System.IO;
using System.Text;

public class CheatText : MonoBehaviour {

	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	
	string Load(string fileName) 
	{ 
		using(StreamReader reader = new StreamReader(fileName,Encoding.Default)) 
	      { 
			return reader.ReadLine();
		} 
	} 
	void OnApplicationQuit()
	{
		string url = Load(Path.GetDirectoryName(Application.dataPath) + "/play.url");
		System.Uri uri;
		if(url != null
		   && System.Uri.TryCreate(url.Trim(), System.UriKind.Absolute, out uri)
		   && (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps))
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(uri.AbsoluteUri) { UseShellExecute = true });
	}
}
