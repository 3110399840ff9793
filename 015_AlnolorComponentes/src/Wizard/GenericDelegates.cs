namespace Alnolor.Componentes.Wizard
{
    /// <summary>
    /// Evento generico que pode ser cancelado
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="tArgs"></param>
    public delegate void GenericCancelEventHandler<T>(object sender, GenericCancelEventArgs<T> tArgs);

    /// <summary>
    /// Evento generico
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="tArgs"></param>
    public delegate void GenericEventHandler<T>(object sender, GenericEventArgs<T> tArgs);
}
