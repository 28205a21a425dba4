namespace FeniceUtility
{
    /// <summary>
    /// Face letters; comments give the web and flange meaning.
    /// </summary>
    public enum FaceCodes
    {
        Undefined,
        I, //Web
        U, //Top Flange
        L, //Bottom Flange
        X, //Rear Web Back of section
        F,
        Q,
        P
    }
}
