# NeverBlue (www.neverblueads.com, secure.neverblue.com): home page with the login form, the login answer
# (a session cookie), the statistics page with its two forms, and the campaign and sub-id CSVs of the day asked for.
our %site;
$site{'www.neverblueads.com'} = sub {
    return (200, '<html><body><form method="post" action="https://secure.neverblue.com/aff/login">'
        . '<input type="hidden" name="tok" value="abc"><input type="text" name="login"><input type="password" name="password">'
        . '<input type="submit" value="Login"></form></body></html>');
};
$site{'secure.neverblue.com'} = sub {
    my ($req) = @_;
    my $p = $req->{param};
    my $path = $req->{url}->path;
    my $statistics = '<a name="statistics" href="/aff/statistics_statisticsReport">Statistics</a>';
    if ($path eq '/aff/login') {
        return (200, '<p>The email address or password you entered is invalid.</p>')
            unless password_ok('neverblue', $p->{login}, $p->{password});
        return (200, "<html><body>$statistics</body></html>", 'text/html', login_cookie('neverblue', $p->{login}));
    }
    return (200, '<p>Logged out.</p>') if $path eq '/aff/logout';
    my $user = session_user($req, 'neverblue');
    return (200, '<p>Please log in.</p>') unless defined $user;
    if ($path eq '/aff/statistics_statisticsReport') {
        return (200, "<html><body>$statistics<form method=\"get\" action=\"/aff/search\"></form>"
            . '<form method="post" action="/aff/statistics_statisticsReport/csv"></form></body></html>');
    }
    if ($path eq '/aff/statistics_statisticsReport/csv') {
        my @rows = rows(account('neverblue', $user), $p->{'form[0][date_range_list][date_absolute][startDate]'} // '');
        if (($p->{report_type} // '') eq 'campaign') {
            my ($clicks, $total) = (0, 0);
            $clicks += $_->[1], $total += $_->[2] for @rows;
            return (200, "Campaign Id,Campaign,Clicks,Revenue\n" . (@rows ? sprintf("1,Campaign,%d,\$%.2f\n", $clicks, $total) : ''), 'text/csv');
        }
        return (200, join('', "Subid,Clicks,Revenue\n", map { "$_->[0],$_->[1],\$$_->[2]\n" } @rows), 'text/csv');
    }
    return (404, 'not found');
};
1;
