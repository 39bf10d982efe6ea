# Google (www.google.com accounts and AdSense, adwords.google.com): sign-in form and answer (a session cookie
# for .google.com and the link chain the scripts follow by hand), the AdWords campaign summary of the day asked
# for, the AdSense overview of today and yesterday with its date page, and the logouts.
use POSIX qw(strftime);
our %site;
$site{'www.google.com'} = sub {
    my ($req) = @_;
    my $p = $req->{param};
    my $path = $req->{url}->path;
    if ($path eq '/accounts/ServiceLoginBox') {
        return (200, '<html><body><form id="f" method="post" action="ServiceLoginBoxAuth"><input type="hidden" name="GA3T" value="t1">'
            . '<input type="text" name="Email"><input type="password" name="Passwd"></form></body></html>');
    }
    if ($path eq '/accounts/ServiceLoginBoxAuth') {
        my $net = $p->{service} // '';
        return (200, '<p>Username and password do not match.</p>')
            unless password_ok($net, $p->{Email}, $p->{Passwd});
        return (200, qq(<a href="https://www.google.com/accounts/CheckCookie?service=$net">Continue</a>), 'text/html',
            login_cookie($net, $p->{Email}, '.google.com'));
    }
    if ($path eq '/accounts/CheckCookie') {
        my $next = ($p->{service} // '') eq 'adwords' ? 'https://adwords.google.com/select/gaiaauth?apt=None'
            : 'https://www.google.com/adsense/login-box-gaiaauth';
        return (200, qq(<html><head><meta http-equiv="refresh" content="0; url=&#39;$next&#39;"></head></html>));
    }
    return (200, 'Signed out') if $path =~ m{/gaialogout$};
    my $user = session_user($req, 'adsense');
    return (200, '<p>Please sign in.</p>') unless defined $user;
    return (200, '<p>Welcome to AdSense.</p>') if $path eq '/adsense/login-box-gaiaauth';
    if ($path eq '/adsense/report/overview') {
        my $yesterday = ($p->{timePeriod} // '') eq 'yesterday';
        my $date = strftime('%Y-%m-%d', localtime(time - ($yesterday ? 86400 : 0)));
        my $head = $yesterday ? '<th><a href="#">Top-Channels</a></th>' : '<th><span>Top channels</span></th>';
        return (200, "<table><tr>$head</tr>\n" . join('', map { qq(<tr><td><a href="/adsense/report/aggregate?d=$date">$_->[0]</a></td>)
            . "<td>0</td><td>$_->[1]</td><td>0</td><td>0</td><td>\$$_->[2]</td></tr>\n" } rows(account('adsense', $user), $date))
            . qq(<tr><td><a href="/adsense/report/aggregate?d=$date">$date</a></td></tr>\n<tr class="entity AFC" style="display:none;"><td></td></tr></table>));
    }
    if ($path eq '/adsense/report/aggregate') {
        my ($y, $m, $d) = split /-/, $p->{d} // '';
        return (200, qq(<form><input type="hidden" name="dateRange.customDate.start.day" value="$d">)
            . qq(<input type="hidden" name="dateRange.customDate.start.month" value="$m">)
            . qq(<input type="hidden" name="dateRange.customDate.start.year" value="$y"></form>));
    }
    return (404, 'not found');
};
$site{'adwords.google.com'} = sub {
    my ($req) = @_;
    my $p = $req->{param};
    my $path = $req->{url}->path;
    return (200, 'Signed out') if $path eq '/select/gaialogout';
    my $user = session_user($req, 'adwords');
    return (200, '<p>Please sign in.</p>') unless defined $user;
    my @day = defined $p->{'timeperiod.begin.year'} ? @$p{map { "timeperiod.begin.$_" } qw(year month day)} : (localtime)[5, 4, 3];
    @day = ($day[0] + 1900, $day[1] + 1, $day[2]) unless defined $p->{'timeperiod.begin.year'};
    my $rows = join '', map { (my $cost = $_->[2]) =~ s/\./,/; 1 while $cost =~ s/^(\d+)(\d{3})/$1.$2/;
        qq(<tr><td><input type="checkbox" name="campaignid" value="1"></td><td class='left'>$_->[0]</td><td>Aktiv</td>)
        . "<td>0</td><td>$_->[1]</td><td>0</td><td>0</td><td>0</td><td>$cost</td></tr>\n" } rows(account('adwords', $user), ymd(@day));
    return (200, sprintf('<form action="CampaignSummary" id="daterangform"><input type="text" name="timeperiod.begin.dateField" value="%02d.%02d.%04d"></form>', @day[2, 1, 0])
        . qq(<table><tr><th><a href="#"><span>Kampagnenname</span></a></th></tr>\n$rows</table>));
};
1;
