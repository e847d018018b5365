namespace ClubWebApi
{
	using System = global::System;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.12.10.0 (NJsonSchema v9.10.10.0 (Newtonsoft.Json v9.0.0.0))")]
	public class SwaggerException<TResult> : SwaggerException
	{
	    public TResult Result { get; private set; }
	
	    public SwaggerException(string message, string statusCode, string response, System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>> headers, TResult result, System.Exception innerException) 
	        : base(message, statusCode, response, headers, innerException)
	    {
	        Result = result;
	    }
}
}
