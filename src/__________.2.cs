/*
 * Tracks which of six bottom-bar pages is selected. OnStart starts on 页面1 and builds six
 * DelegateCommands. Each command calls 点击按钮 with its own PageType, and that call only assigns
 * CurrentPage. A view bound to CurrentPage therefore follows whichever button ran last.
 */
using Doozy.Runtime.Signals;
using Peppermint.DataBinding;
using Hope.Common.Code;
using Hope.Common.Protocol;
using ExitGames.Client.Photon;
using UnityEngine;


public class 修真_底部按钮组视图 : BaseViewModel<修真_底部按钮组视图>
{

    /// <summary>
    /// Byte-backed with implicit values 0 to 5 in declared order, so 页面1 is 0 and 页面6 is 5.
    /// </summary>
    public enum PageType:byte
    {
        页面1,
        页面2,
        页面3,
        页面4,
        页面5,
        页面6
    }

    private PageType _currentPage;

    public PageType CurrentPage
    {
        get => _currentPage;
        set => SetProperty(ref _currentPage, value);
    }

    protected override void OnStart()
    {
        CurrentPage = PageType.页面1;
        // Each lambda captures a constant PageType, so for example 按钮3 selects 页面3 every time it
        // runs.
        按钮1 = new DelegateCommand(()=>点击按钮(PageType.页面1));
        按钮2 = new DelegateCommand(()=>点击按钮(PageType.页面2));
        按钮3 = new DelegateCommand(()=>点击按钮(PageType.页面3));
        按钮4 = new DelegateCommand(()=>点击按钮(PageType.页面4));
        按钮5 = new DelegateCommand(()=>点击按钮(PageType.页面5));
        按钮6 = new DelegateCommand(()=>点击按钮(PageType.页面6));
    }

    /// <summary>
    /// There is no comparison with the current page, so choosing the page already selected just
    /// passes the same value to SetProperty again.
    /// </summary>
    private void 点击按钮(PageType pageType)
    {
        CurrentPage = pageType;
    }

    private ICommand _按钮1;

    public ICommand 按钮1
    {
        get => _按钮1;
        set => SetProperty(ref _按钮1, value);
    }

    private ICommand _按钮2;

    public ICommand 按钮2
    {
        get => _按钮2;
        set => SetProperty(ref _按钮2, value);
    }

    private ICommand _按钮3;

    public ICommand 按钮3
    {
        get => _按钮3;
        set => SetProperty(ref _按钮3, value);
    }

    private ICommand _按钮4;

    public ICommand 按钮4
    {
        get => _按钮4;
        set => SetProperty(ref _按钮4, value);
    }

    private ICommand _按钮5;

    public ICommand 按钮5
    {
        get => _按钮5;
        set => SetProperty(ref _按钮5, value);
    }

    private ICommand _按钮6;

    public ICommand 按钮6
    {
        get => _按钮6;
        set => SetProperty(ref _按钮6, value);
    }
}
