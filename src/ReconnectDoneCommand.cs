/*
 * Command marking reconnect completion; it carries no data.
 */
using Core.MVVM;

public class ReconnectDoneCommand : ICommand
{
}
