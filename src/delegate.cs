namespace NFCSmartTool
{
    //Display the Fail state
    public delegate void UpdateFailState();

    //Display the OK state
    public delegate void UpdateFinishState();
}
