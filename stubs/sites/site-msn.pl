# MSN adCenter (adcenter.microsoft.com): sign-in page and answer (a session cookie), home page, campaign
# summary page and the campaign records of today (paramcustom 3) or yesterday (1), and sign-out.
use POSIX qw(strftime);
our %site;
$site{'adcenter.microsoft.com'} = sub {
    my ($req) = @_;
    my $p = $req->{param};
    my $path = $req->{url}->path;
    my $signin = '<html><body><form name="signin" method="post" action="/Default.aspx?mkt=en-us">'
        . '<input type="hidden" name="JPGUID" value="g1"><input type="text" name="txtUsername">'
        . '<input type="password" name="txtPassword"></form></body></html>';
    if ($path eq '/Default.aspx' && $req->{method} eq 'POST') {
        return (200, '<p>The user name or password is not correct.</p>')
            unless password_ok('msn', $p->{txtUsername}, $p->{txtPassword});
        return (200, '<p>Signed in.</p>', 'text/html', login_cookie('msn', $p->{txtUsername}));
    }
    return (200, '<p>Signed out.</p>') if ($p->{signout} // '') eq 'true';
    my $user = session_user($req, 'msn');
    return (200, $signin) unless defined $user;
    if ($path eq '/Home.aspx') {
        return (200, q(<html><body><a href="#" onclick="window.location='/campaign/CampaignSummary.aspx'">Campaigns</a></body></html>));
    }
    if ($path eq '/campaign/CampaignSummary.aspx' && $req->{method} eq 'POST') {
        my $date = strftime('%Y-%m-%d', localtime(time - (($p->{''} // '') eq '1' ? 86400 : 0)));
        return (200, join('', '<rows>', map { "<r><c n=\"CampaignName\"><![CDATA[$_->[0]]]></c><c n=\"Clicks\"><![CDATA[$_->[1]]]></c>"
            . "<c n=\"Impressions\"><![CDATA[0]]></c><c n=\"Status\"><![CDATA[Active]]></c><c n=\"Spend\"><![CDATA[$_->[2]]]></c>"
            . '<c n="ImpressionCnt"><![CDATA[0]]></c></r>' } rows(account('msn', $user), $date)) . '</rows>', 'text/xml');
    }
    if ($path eq '/campaign/CampaignSummary.aspx') {
        return (200, '<html><body><form name="aspnetForm" method="post" action="CampaignSummary.aspx">'
            . '<input type="hidden" name="JPGUID" value="g1"><input type="hidden" name="ctl00$__XSRF" value="x1">'
            . '<input type="hidden" name="AccountsDropDown" value="1"></form></body></html>');
    }
    return (200, $signin);
};
1;
