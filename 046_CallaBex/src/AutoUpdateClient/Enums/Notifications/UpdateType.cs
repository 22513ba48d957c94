namespace CallaBex.AutoUpdateClient.Enums.Notifications
{
     /// <summary>
     /// Specifies the kind of an update
     /// </summary>
     public enum UpdateType
     {
        /// <summary>
        /// Indicating critical update 
        /// </summary>
        Critical = 0,

        /// <summary>
        /// Indicating important update 
        /// </summary>
        Important = 1,

        /// <summary>
        /// Indicating recommended update 
        /// </summary>
        Recommended = 2,

        /// <summary>
        /// Indicating optional update 
        /// </summary>
        Optional = 3,

        /// <summary>
        /// Indicating Minor Update
        /// </summary>
        Minor = 4
    }
   
}
