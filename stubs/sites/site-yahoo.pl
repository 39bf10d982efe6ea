# Yahoo Search Marketing (login31 and login21.marketingsolutions.yahoo.com): sign-in form and answer (a session
# cookie for the domain), the reports page, the performance answer of the day asked for, and sign-out.
our %site;
$site{'login31.marketingsolutions.yahoo.com'} = sub {
    my ($req) = @_;
    my $p = $req->{param};
    my $path = $req->{url}->path;
    if ($path eq '/adui/signin/processSignin.do') {
        return (200, '<p>Invalid ID or password.</p>')
            unless password_ok('yahoo', $p->{u}, $p->{p});
        return (200, '<html><body><a href="/adui/report/reportHome.do">Reports</a></body></html>', 'text/html',
            login_cookie('yahoo', $p->{u}, '.marketingsolutions.yahoo.com'));
    }
    return (200, '<p>Signed out.</p>') if $path eq '/adui/signin/signOut.do';
    return (200, '<html><body><form method="post" action="https://login31.marketingsolutions.yahoo.com/adui/signin/processSignin.do" name="loginForm">'
        . '<div>Sign in</div><input type="hidden" name=".tries" value="1"><input type="text" name="u"><input type="password" name="p"></form></body></html>');
};
$site{'login21.marketingsolutions.yahoo.com'} = sub {
    my ($req) = @_;
    my $p = $req->{param};
    my $path = $req->{url}->path;
    my $user = session_user($req, 'yahoo');
    return (200, '<p>Please sign in.</p>') unless defined $user;
    if ($path eq '/adui/report/reportHome.do') {
        return (200, '<html><body><a href="#">Sign Out</a> <a href="/adui/signin/signOut.do">Sign out of Yahoo</a>'
            . '<form method="post" action="/adui/report/ysmPerfAjax.do"><input type="hidden" name=".crumb" value="c1"></form></body></html>');
    }
    if ($path eq '/adui/report/ysmPerfAjax.do') {
        my ($m, $d, $y) = split m{/}, $p->{startDate_activityDate_Input} // '';
        my $data = join ', ', map { qq({"cmpgnName": {"linkable": true, "rawValue": "$_->[0]"}, "numClick": {"linkable": false, "rawValue": "$_->[1]"}, "cost": {"linkable": false, "rawValue": "$_->[2]"}}) }
            rows(account('yahoo', $user), ymd($y, $m, $d));
        return (200, qq(<div><a id="link_loadColumnsConfig" href="#">Columns</a></div><script>var t={"data": [$data]};</script>));
    }
    return (404, 'not found');
};
1;
