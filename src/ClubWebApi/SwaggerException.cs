namespace ClubWebApi
{
	using System = global::System;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.12.10.0 (NJsonSchema v9.10.10.0 (Newtonsoft.Json v9.0.0.0))")]
	public class SwaggerException : System.Exception
	{
	    public string StatusCode { get; private set; }
	
	    public string Response { get; private set; }
	
	    public System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>> Headers { get; private set; }
	
	    public SwaggerException(string message, string statusCode, string response, System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>> headers, System.Exception innerException) 
	        : base(message, innerException)
	    {
	        StatusCode = statusCode;
	        Response = response;
	        Headers = headers;
	    }
	    
	    public override string ToString()
	    {
	        return string.Format("HTTP Response: \n\n{0}\n\n{1}", Response, base.ToString());
        }
	}
}
