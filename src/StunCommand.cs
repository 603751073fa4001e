/*
 * Stun command with no payload fields; only its type identifies it.
 */
using Core.MVVM;

public class StunCommand : ICommand
{
}
