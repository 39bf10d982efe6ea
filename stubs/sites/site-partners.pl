# CPA Empire (www.cpaempire.com, login.tracking101.com) and MarketLeverage (marketleverage.com,
# users.marketleverage.com): the same affiliate platform. Home page with the login form, the login answer
# (a session cookie; the form's hidden field must come back with it), the stats pages and the affiliate,
# creative and sub-id CSVs of the day asked for.
our %site;
my %home = ('www.cpaempire.com' => 'login.tracking101.com', 'marketleverage.com' => 'users.marketleverage.com');
my %network = ('login.tracking101.com' => 'cpaempire', 'users.marketleverage.com' => 'marketleverage');

for my $host (keys %home) {
    $site{$host} = sub {
        return (200, qq(<html><body><form name="login" method="post" action="https://$home{$host}/login.html">)
            . '<input type="hidden" name="DL_FORM" value="home"><input type="text" name="DL_AUTH_USERNAME" value=""><input type="password" name="DL_AUTH_PASSWORD" value="">'
            . '<input type="submit" value="LOGIN"></form></body></html>');
    };
}
for my $host (keys %network) {
    my $net = $network{$host};
    $site{$host} = sub {
        my ($req) = @_;
        my $p = $req->{param};
        my $path = $req->{url}->path;
        if ($path eq '/login.html') {
            return (200, '<p>The email address or password you entered is invalid.</p>')
                unless ($p->{DL_FORM} // '') eq 'home' && password_ok($net, $p->{DL_AUTH_USERNAME}, $p->{DL_AUTH_PASSWORD});
            my $link = $net eq 'cpaempire' ? '<a href="partners/overall.html">Overall Stats</a>'
                : qq(<a href="https://$host/partners/index.html"><img name="menu5_r2_c7" src="x.gif"></a>);
            return (200, "<html><body>$link</body></html>", 'text/html', login_cookie($net, $p->{DL_AUTH_USERNAME}));
        }
        return (200, 'Logged out') if $path eq '/logout.html';
        my $user = session_user($req, $net);
        return (200, '<p>Please log in.</p>') unless defined $user;
        my ($day) = grep { /_start_day$/ } keys %$p;
        my $date = $day ? ymd(map { $p->{ $day =~ s/day$/$_/r } } qw(year month day)) : '';
        my @rows = rows(account($net, $user), $date);
        if ($path eq '/partners/overall.html' || $path eq '/partners/index.html') {
            return (200, '<form name="search_form" action="monthly_affiliate_stats.html" method="get"></form>'
                . '<a href="creative_stats.html">Get Stats for Deployed Creative</a><br><a href="subid_report.html">Get SubID Stats</a>');
        }
        if ($path eq '/partners/monthly_affiliate_stats.html') {
            return (200, join('', "Date,Info,Commission\n", map { "$date,$_->[0],\$$_->[2]\n" } @rows), 'text/csv') if $p->{get_lead_info};
            my $total = 0;
            $total += $_->[2] for @rows;
            return (200, sprintf('<table><tr><td><b>Totals for report</b></td><td class=recordData6 align=right><b>$%.2f</b></td></tr></table>', $total));
        }
        if ($path eq '/partners/creative_stats.html') {
            return (200, join('', "Campaign Name,Deployment Name,Clicks,Total\n", map { "Campaign,$_->[0],$_->[1],\$$_->[2]\n" } @rows), 'text/csv') if $p->{get_csv};
            return (200, '<form action="creative_stats.html" method="get">Select deployed creative: <input type="text" name="deployed_creative"></form>');
        }
        if ($path eq '/partners/subid_report.html') {
            return (200, join('', "Primary Group,Clicks,Total\n", map { "$_->[0],$_->[1],\$$_->[2]\n" } @rows), 'text/csv') if $p->{csv};
            return (200, '<b>Affiliate SubID Report</b>');
        }
        return (404, 'not found');
    };
}
1;
