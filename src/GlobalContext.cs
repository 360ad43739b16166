/*
 * Sets up the StrangeIoC context. It pairs each view with its mediator and binds the three service
 * interfaces and GameModel as singletons, so every command that injects them shares one instance.
 * It then maps each CommandEvent to its command, and the context start event runs AwakeCommand.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;

public class GlobalContext : MVCSContext
{

    /// <summary>
    /// autoMapping is passed straight to MVCSContext; GlobalContextView passes true.
    /// </summary>
    public GlobalContext(UnityEngine.MonoBehaviour view, bool autoMapping) : base(view, autoMapping)
    {

    }


    /// <summary>
    /// StrangeIoC builds a fresh command for each dispatch, so state kept on a command lasts only
    /// while that command is retained.
    /// </summary>
    protected override void mapBindings()
    {
        /*************绑定View与Mediator************/
        mediationBinder.Bind<LoginView>().To<LoginMediator>();
        mediationBinder.Bind<MainMenuView>().To<MainMenuMediator>();
        mediationBinder.Bind<GameView>().To<GameMediator>();
        mediationBinder.Bind<PopUpView>().To<PopUpMediator>();

        /*************绑定Service************/
        injectionBinder.Bind<ILoginService>().To<LoginService>().ToSingleton();
        injectionBinder.Bind<IMatchingService>().To<MatchingService>().ToSingleton();
        injectionBinder.Bind<IRoomService>().To<RoomService>().ToSingleton();
        
        /*************绑定数据模型************/
        injectionBinder.Bind<GameModel>().To<GameModel>().ToSingleton();

        /*************绑定Command************/
        // 登录协议
        commandBinder.Bind(CommandEvent.Login).To<LoginCommand>();
        // 心跳协议
        commandBinder.Bind(CommandEvent.HeartBeat).To<HeartBeatCommand>();
        // 注册协议
        commandBinder.Bind(CommandEvent.Register).To<RegisterCommand>();
        // 开始匹配协议
        commandBinder.Bind(CommandEvent.Matching).To<MatchingCommand>();
        // 进入房间协议
        commandBinder.Bind(CommandEvent.EnterRoom).To<EnterRoomCommand>();
        // 更新游戏状态协议
        commandBinder.Bind(CommandEvent.UpdateGameModel).To<UpdateGameModelCommand>();
        // 开始玩牌协议
        commandBinder.Bind(CommandEvent.GamePlay).To<GamePlayCommand>();
        // 应用启动
        commandBinder.Bind(ContextEvent.START).To<AwakeCommand>();
        // 退出登录
        commandBinder.Bind(CommandEvent.SignOut).To<SignOutCommand>();
        // 出牌协议
        commandBinder.Bind(CommandEvent.PlayCards).To<PlayCardsCommand>();
    }
}
