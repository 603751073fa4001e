/*
 * Builds a fake server reply in the envelope that ApiResponse.ParseJson reads, for use with
 * BaseRequest.UsingResponse. The status is 200 unless changed, and the body sits under the "body"
 * key. Setters return the builder so calls can be chained.
 */
using System.Collections.Generic;
using MiniJSON;
using com.lanbeto.aya2.flatbuffers.common;

public class ResponseBuilder
{
	private readonly Dictionary<string, object> _response = new Dictionary<string, object>();

	private Dictionary<string, object> _body = new Dictionary<string, object>();

	public ResponseBuilder()
	{
		_response["status"] = 200;
	}

	public ResponseBuilder SetStatus(StatusCode status)
	{
		_response["status"] = (int) status;
		return this;
	}

	public ResponseBuilder SetBody(Dictionary<string, object> body)
	{
		// Replaces the body outright, so fields set earlier are lost. Later SetBodyField calls
		// write into the dictionary passed here.
		_body = body;
		return this;
	}

	public ResponseBuilder SetBodyField(string fieldName, object data)
	{
		_body[fieldName] = data;
		return this;
	}

	public string BuildResponse()
	{
		_response["body"] = _body;
		return Json.Serialize(_response);
	}
}
