namespace TM.Tacho.Card
{
    /// <summary>
    /// Delegte for raising an event when the card reader
    /// is set up to communicate with the card.
    /// </summary>
    public delegate void CardReaderDelegte();
}
