/*
 * Holds the id of a follow-up quest, read from JSON.
 */
using Newtonsoft.Json;

public class NextQuest {

    [JsonProperty("id")]public int id;
    
    public NextQuest() {

    }
}
