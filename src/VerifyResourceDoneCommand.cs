/*
 * Carries an action field, BeforeLoadBattle, alongside the resource verification signal.
 */
using Core.MVVM;
using System;

public class VerifyResourceDoneCommand : ICommand
{
    public Action BeforeLoadBattle;
}
