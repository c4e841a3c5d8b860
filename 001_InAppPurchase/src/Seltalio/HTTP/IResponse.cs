/*
 * Declares a received HTTP response: status, message, category, headers and body. It offers JSON
 * and texture conversion, chunked reads, and saving or loading metadata and contents.
 */
using UnityEngine;

namespace Seltalio.HTTP
{
public interface IResponse
{
	int status { get; }
	string message { get; }
	byte[] bytes { get; }
	string Text { get; }
	Headers headers { get; }
	ResponseCategory category { get; }

	bool isJSON { get; }
	object AsJSON();
	bool isTexture { get; }
	Texture2D AsTexture();

	byte[] TakeChunk();

	void SaveMetaData(string file); 
	void LoadMetaData(string file);

	void SaveContents(string file);
	void LoadContents(string file);
}
}
