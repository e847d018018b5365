#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended." when a controller has a custom method name like 'ToJson'

namespace ClubWebApi
{
	using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public class CM_MonthlySavings
    {
        [Newtonsoft.Json.JsonProperty("Year", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public virtual int Year { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Month", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public virtual string Month { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Total", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public virtual decimal Total { get; set; }

        public string SavingDateTime
        {
            get
            {
                return Month + " " + Year.ToString();
            }
        }
    }
}

#pragma warning restore 108
