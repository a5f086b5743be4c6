/// <summary>
/// An item of an AsynPhalanx: it shows the data it is given.
/// </summary>
public interface IAsynPhalanxItem<T>
{
    T data { get; set; }
}
