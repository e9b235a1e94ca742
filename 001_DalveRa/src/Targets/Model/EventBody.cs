namespace DalveRa.Targets.Model
{
    /// <summary>
    /// Payload of one Flow event; Data is sent as the JSON body.
    /// </summary>
    public class EventBody
    {
        public object Data { get; set; }
    }
}
