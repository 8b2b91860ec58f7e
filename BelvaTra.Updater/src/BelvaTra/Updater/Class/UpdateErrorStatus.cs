namespace BelvaTra.Updater.Class
{
    ///<summary>
    ///<para>State action of updater</para>
    ///<para>Состояние ошибки в обработке обновлений</para>
    ///</summary>
    public enum UpdateErrorStatus
    {
        /// <summary>
        /// Zero makes None the default value; later members take 1 to 4 in order, so reordering
        /// changes them.
        /// </summary>
        None = 0,

        ///<summary>Server not available</summary>
        ServerNotAvailable,
        
        ///<summary>Spec. state in main fuctions, check befoure update</summary>
        FirstCheckBeforeUpdate,
        
        ///<summary>User cancel operation</summary>
        UserAbort,

        ///<summary>Not defined state</summary>
        NotDefined
       
       
    }
}
