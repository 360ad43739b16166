using strange.extensions.mediation.impl;

public class PopUpMediator : EventMediator
{
}
